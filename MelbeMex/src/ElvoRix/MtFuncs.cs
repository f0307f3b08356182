/*
 * Replaces picked circles and ellipses by circular arcs, and reads the macro nesting around a
 * picked entity. ClickEllipse loops on MtEntity clicks: a circle is split into two half arcs, and
 * a full or partial ellipse is approximated by arcs through three points on each angular segment.
 * The source entity is then deleted. Elipse2Arcs works in the ellipse's own unrotated frame around
 * its center, fits each arc with Calc2PToArc and turns it into place with RotateArc. MtEntity runs
 * an entity loop up to the picked entity, counting MESUBINS and MESUBEND entries to record the
 * chain of ids that enclose it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using VelraLin.LanguageSupport;

namespace ElvoRix
{
    /// <summary>
    /// Funktion fuer Elipse zu Loko konvertieren
    /// </summary>
    public static class EllipseToArcs
    {
        /// <summary>
        /// Einlesen eine Ellipse oder ein Kreis, per Klick
        /// </summary>
        public static void ClickEllipse()
        {
            MegaTypeFlags macroF = MegaTypeFlags.CIRCLE | MegaTypeFlags.ELLIPSE;
            MtEntity ent = new MtEntity(macroF);
            // Default segment count per quarter turn; dlgData keeps the last entered value, so it
            // becomes the default for the next ellipse.
            short val = 4;
            String strCapt = LangSupp.MTpro.LoadString("Ell2Arcs.FormCap", "Elipsa->Loki");
            String strNrRad = LangSupp.MTpro.LoadString("Ell2Arcs.NrRad", "Št.polmerov:");
            String strInfFunc = LangSupp.MTpro.LoadString("Ell2Arcs.Funct", "Elipsa ali krog v loke");
            String strML = LangSupp.MTpro.LoadString("Ell2Arcs.MouseL", "Elip/Krog");
            String strMR = LangSupp.MTpro.LoadString("Ell2Arcs.MouseR", "Prekini");
            CDlgDta[] dlgData = new CDlgDta[1] { new CDlgDta() };

            dlgData[0].text = strNrRad;                          //Zahl der Segmenten
            dlgData[0].type = DlgDataType.DLG_SHORT;
            dlgData[0].sVal = val;

            Megacad.Call.SetFuncText(strInfFunc);
            Megacad.Call.MouseHelp(strML, strMR, 0);
            // Each click handles one entity; a failed or cancelled click ends the command.
            while (ent.Click() == true)
            {
                if (ent.Ent.type == MegaType.MECIRCLE)
                {
                    CircleToArcs(ent);
                }
                else
                {
                    // Cancelling the count dialog ends the whole command and leaves the picked
                    // ellipse in place.
                    if (Megacad.Call.DlgInput(strCapt, dlgData) == 0) return;
                    Elipse2Arcs(ent, dlgData[0].sVal);
                }
                // The source entity is deleted after its arcs have been created.
                ent.Ent.Delete();
                Megacad.Savecount();
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Approximates an ellipse or elliptic arc by circular arcs. The full turn is split into
        /// rad_n = 4 * n equal segments of seg_ang = 2π / rad_n; with n = 4 that is 16 segments of
        /// 22.5°. For each segment it takes the start, middle and end points on the unrotated
        /// ellipse and derives the radius of the circle through them. It then builds the arc
        /// between start and end and rotates it by the ellipse angle around the center.
        /// </summary>
        static void Elipse2Arcs(MtEntity ent, short n)
        {
            int rad_n = n * 4;
            double ang = 0;
            double seg_ang = Math.PI / (rad_n / 2);
            double x0 = 0, y0 = 0, x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            double a, k, r1, r2, b;
            int seg1 = 0, seg2 = 0;
            bool fir_seg = true, last_seg = false, sec_seg = false;

            // Center point of element
            double cp_x, cp_y, ra, rb, an;
            double a1 = 0;
            double a2 = 0;

            // Any type other than these two returns below without creating arcs.
            if (ent.Ent.type == MegaType.MECIRCLENEW)
            {
                CMegaEllipse el = ent.Ent as CMegaEllipse;
                cp_x = el.pntCenter.x;
                cp_y = el.pntCenter.y;
                ra = el.ra;
                rb = el.rb;
                an = el.an;
            }
            else if (ent.Ent.type == MegaType.MEELLARCNEW)
            {
                CMegaEllipseArc ellArc = ent.Ent as CMegaEllipseArc;
                cp_x = ellArc.pntCenter.x;
                cp_y = ellArc.pntCenter.y;
                ra = ellArc.ra;
                rb = ellArc.rb;
                a1 = ellArc.a1;
                a2 = ellArc.a2;
                an = ellArc.an;

                // Negative a1 and non-positive a2 are shifted up by 2π, so both compare directly
                // with the grid boundaries i * seg_ang used by FindSeg.
                if (a1 < 0)
                {
                    a1 = a1 + 2 * Math.PI;
                }
                if (a2 <= 0)
                {
                    a2 = a2 + 2 * Math.PI;
                }

                // seg1 is the first grid boundary at or after a1, and seg2 the last one before a2.
                // Example with n = 1 (four 90° segments): a1 = 45° gives seg1 = 1 (90°), and a2 =
                // 225° gives FindSeg = 3, so seg2 = 2 (180°). When a1 lies past the last inner
                // boundary, FindSeg gives 0 and seg1 becomes rad_n, the 2π boundary; likewise seg2
                // = -1 wraps to rad_n - 1.
                seg1 = FindSeg(rad_n, a1);
                if (seg1 == 0 && a1 > 0) seg1 = rad_n;
                seg2 = FindSeg(rad_n, a2) - 1;
                if (seg2 == -1) seg2 = rad_n - 1;
            }
            else return;

            double tx0, ty0;

            // Ellipse center rotated about the origin by an. Subtracting it later and adding the
            // center back turns the rotation into one about the ellipse center.
            tx0 = cp_x * Math.Cos(an) - cp_y * Math.Sin(an);
            ty0 = cp_x * Math.Sin(an) + cp_y * Math.Cos(an);

            // For an elliptic arc the loop runs a partial first piece from a1 to boundary seg1,
            // full segments in the middle, and a partial last piece up to a2. After that last
            // piece, i = rad_n ends the loop. The 45° to 225° example yields 45–90, 90–180 and
            // 180–225.
            for (int i = 0; i < rad_n; i++)
            {
                if (ent.Ent.type == MegaType.MECIRCLENEW)
                {
                    // Points lie on the axis-aligned ellipse x = ra cos t, y = rb sin t, and the
                    // middle point sits at half a segment.
                    x0 = ra * Math.Cos(ang);
                    y0 = rb * Math.Sin(ang);
                    ang = ang + seg_ang / 2;
                    x1 = ra * Math.Cos(ang);
                    y1 = rb * Math.Sin(ang);
                    ang = ang + seg_ang / 2;
                    x2 = ra * Math.Cos(ang);
                    y2 = rb * Math.Sin(ang);
                }
                else
                {
                    if (fir_seg)
                    {
                        ang = a1;
                        x0 = ra * Math.Cos(ang);
                        y0 = rb * Math.Sin(ang);
                        ang = ang + ((seg1 * seg_ang) - a1) / 2;
                        x1 = ra * Math.Cos(ang);
                        y1 = rb * Math.Sin(ang);

                        ang = ang + ((seg1 * seg_ang) - a1) / 2;

                        x2 = ra * Math.Cos(ang);
                        y2 = rb * Math.Sin(ang);
                        // Reaching the 2π boundary wraps the angle to 0, so later segments and the
                        // a2 comparison use the same 0-based scale.
                        if (seg1 == rad_n) ang = 0;
                        fir_seg = false;
                        last_seg = true;
                    }
                    else if (sec_seg)
                    {
                        x0 = ra * Math.Cos(ang);
                        y0 = rb * Math.Sin(ang);
                        ang = ang + (a2 - (seg2 * seg_ang)) / 2;
                        x1 = ra * Math.Cos(ang);
                        y1 = rb * Math.Sin(ang);

                        ang = ang + (a2 - (seg2 * seg_ang)) / 2;

                        x2 = ra * Math.Cos(ang);
                        y2 = rb * Math.Sin(ang);
                        sec_seg = false;
                        i = rad_n;
                    }
                    else if (last_seg)
                    {
                        x0 = ra * Math.Cos(ang);
                        y0 = rb * Math.Sin(ang);
                        ang = ang + seg_ang / 2;
                        x1 = ra * Math.Cos(ang);
                        y1 = rb * Math.Sin(ang);
                        ang = ang + seg_ang / 2;
                        x2 = ra * Math.Cos(ang);
                        y2 = rb * Math.Sin(ang);
                        // Rounded to five decimals because repeated float additions rarely hit 2π
                        // exactly.
                        if (Math.Round(ang, 5) == Math.Round(2 * Math.PI, 5))
                        {
                            ang = 0;
                        }
                        // Switches to the final partial piece once a2 is less than one segment
                        // ahead of the current angle.
                        if (a2 - ang > 0 && a2 - ang <= seg_ang)
                        {
                            sec_seg = true;
                            last_seg = false;
                        }
                    }
                }

                // k is the chord from start to end. It is 0 when the piece has zero length, e.g.
                // when a1 falls exactly on a boundary, and no arc is made then.
                k = Math.Sqrt((x0 - x2) * (x0 - x2) + (y0 - y2) * (y0 - y2));
                if (k != 0)
                {
                    if (x1 != x0)
                    {
                        r1 = (y1 - y0) / (x1 - x0);
                    }
                    else
                    {
                        r1 = 0;
                    }

                    if (x0 != x2)
                    {
                        r2 = (y1 - y2) / (x1 - x2);
                    }
                    else
                    {
                        r2 = 0;
                    }
                    // r1 and r2 are the slopes of the chords from the start and end points to the
                    // middle point, and b is the angle between them. The inscribed-angle relation
                    // gives the circle radius as k / (2 sin b); an obtuse angle yields its
                    // supplement, which has the same sine.
                    b = Math.Atan((r1 - r2) / (1 + r2 * r1));
                    if (Math.Sin(b) != 0)
                    {
                        a = (k / (2 * Math.Sin(b)));
                    }
                    else
                    {
                        a = 0;
                    }

                    CPoint3D p0 = new CPoint3D();
                    CPoint3D p1 = new CPoint3D();

                    // Arc end points are offset by the center but not yet rotated; RotateArc and
                    // the correction below handle the rotation.
                    p0.x = x0 + cp_x;
                    p0.y = y0 + cp_y;
                    p0.z = 0;

                    p1.x = x2 + cp_x;
                    p1.y = y2 + cp_y;
                    p1.z = 0;

                    CMegaCircleArc arc = new CMegaCircleArc();
                    // The radius is passed as an absolute value since sin b can be negative;
                    // Calc2PToArc fails only for a zero radius.
                    if (Calc2PToArc(Math.Abs(a), p0, p1, arc))
                    {
                        RotateArc(an, arc);

                        arc.pntCenter.x = arc.pntCenter.x + cp_x - tx0;
                        arc.pntCenter.y = arc.pntCenter.y + cp_y - ty0;

                        // The arcs take a copy of the source entity's attributes.
                        arc.attr = ent.Ent.attr.Clone();
                        arc.CreateEntity();
                    }
                }
            }
        }

        /// <summary>
        /// Rotates the arc's center about the origin by an and shifts both end angles by the same
        /// amount, turning the arc rigidly.
        /// </summary>
        static void RotateArc(double an, CMegaCircleArc arc)
        {
            double x = arc.pntCenter.x, y = arc.pntCenter.y;
            double a1 = arc.a1, a2 = arc.a2;

            arc.pntCenter.x = (x * Math.Cos(an) - y * Math.Sin(an));
            arc.pntCenter.y = (x * Math.Sin(an) + y * Math.Cos(an));

            arc.a1 = a1 + an;
            arc.a2 = a2 + an;
        }

        /// <summary>
        /// Fits an arc of radius r through two points. lent is the sagitta, so r - lent is the
        /// distance from the chord midpoint to the center. The center lies perpendicular to the
        /// chord, on its left side going from pnt1 to pnt2. The end angles point from that center
        /// to the two points, so the counterclockwise sweep from a1 to a2 is the shorter arc.
        /// Example: r = 5 and a chord of 8 give a sagitta of 2 and a center 3 from the midpoint.
        /// </summary>
        static bool Calc2PToArc(double r, CPoint3D pnt1, CPoint3D pnt2, CMegaCircleArc arc)
        {
            double len, ang1, ang2, angt, lent;
            CPoint3D pnt0 = new CPoint3D();
            CVector3D dif;

            len = pnt1.DistanceToPoint(pnt2);

            dif = pnt2 - pnt1;
            angt = dif.AngleOfVector_XY() + (Math.PI / 2);

            if (r != 0)
            {
                // len / 2 * len / 2 evaluates left to right to len² / 4.
                lent = r - Math.Sqrt(r * r - (len / 2 * len / 2));
            }
            else
            {
                return false;
            }

            CPoint3D pTemp = new CPoint3D();
            pTemp.x = (pnt1.x + pnt2.x) / 2;
            pTemp.y = (pnt1.y + pnt2.y) / 2;
            pTemp.z = (pnt1.z + pnt2.z) / 2;

            CPoint3D dif2 = new CPoint3D();
            dif2.x = (r - lent) * Math.Cos(angt);
            dif2.y = (r - lent) * Math.Sin(angt);
            dif2.z = 0;

            pnt0 = pTemp + dif2;

            CVector3D v1, v2;
            v1 = (pnt1 - pnt0).CreateUnitVector();
            v2 = (pnt2 - pnt0).CreateUnitVector();

            ang1 = v1.AngleOfVector_XY();
            ang2 = v2.AngleOfVector_XY();

            arc.rd = r;
            arc.pntCenter.x = pnt0.x;
            arc.pntCenter.y = pnt0.y;
            arc.a1 = ang1;
            arc.a2 = ang2;

            return true;
        }

        /// <summary>
        /// Returns the first index i in 0..nr-1 whose boundary i * 2π / nr is at or above ang, and
        /// 0 when ang lies beyond the last one; callers remap that 0.
        /// </summary>
        static int FindSeg(int nr, double ang)
        {
            double seg_ang = 2 * Math.PI / nr;
            for (int i = 0; i < nr; i++)
            {
                if (ang <= (seg_ang * i))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Splits a circle into its upper half (0 to π) and lower half (π to 0). One arc object is
        /// created twice with changed angles, and the caller deletes the circle.
        /// </summary>
        static void CircleToArcs(MtEntity ent)
        {
            CMegaCircleArc arc1 = new CMegaCircleArc();
            arc1.pntCenter.x = (ent.Ent as CMegaCircle).pntCenter.x;
            arc1.pntCenter.y = (ent.Ent as CMegaCircle).pntCenter.y;
            arc1.a1 = 0;
            arc1.a2 = Math.PI;
            arc1.rd = (ent.Ent as CMegaCircle).rd;
            arc1.attr = ent.Ent.attr.Clone();
            arc1.CreateEntity();

            arc1.a1 = Math.PI;
            arc1.a2 = 0;
            arc1.CreateEntity();
        }
    }

    /// <summary>
    /// Einlesen des Elements per Klick und Suche der verpackten Makros
    /// </summary>
    public class MtEntity
    {
        /// <summary>
        /// Id at which CallbackLoopMac stops the entity loop.
        /// </summary>
        uint selId;       //entity id
        /// <summary>
        /// Current depth while the loop runs; afterwards, the number of levels enclosing the picked
        /// entity.
        /// </summary>
        int cnt;                            // number Warpped Macros
        /// <summary>
        /// Ids of the enclosing MESUBINS entries, outermost first, indexed by depth.
        /// </summary>
        List<uint> idList;                  // list of id-s
        public MegaTypeFlags Filter;    // entity filter

        public CPoint2D P2;                 // Click Punkt 2d
        public CPoint3D P3;                 // Click Punkt 3d
        public CMegaEntity Ent;             // picked entity

        /// <summary>
        /// Id of the master Marco 
        /// </summary>
        public uint MasterMacId
        {
            // Outermost enclosing id, or 0 when nothing was recorded.
            get { return idList.Count > 0 ? idList[0] : 0; }
        }

        /// <summary>
        /// Id of the sub Macro
        /// </summary>
        public uint SubMacId
        {
            get { return idList.Count > 1 ? idList[1] : 0; }
        }

        /// <summary>
        /// These index by cnt, the depth at the picked entity. idList may hold leftover deeper
        /// entries, so its length alone does not show that the depth reaches the index.
        /// </summary>
        public uint ParentMacId
        {
            get { return cnt > 1 && idList.Count > 2 ? idList[cnt - 2] : 0; }
        }

        /// <summary>
        /// Innermost enclosing id at index cnt - 1. It reads 0 unless idList holds at least two
        /// entries, so a single level of nesting gives 0.
        /// </summary>
        public uint MacId
        {
            get { return cnt > 0 && idList.Count > 1 ? idList[cnt - 1] : 0; }
        }

        /// <summary>
        /// Constructor     
        /// </summary>
        public MtEntity()
        {
            Filter = MegaTypeFlags.ALL;
            this.idList = new List<uint>();
            this.P2 = new CPoint2D();
            this.P3 = new CPoint3D();
        }

        /// <summary>
        /// Constructor     
        /// </summary>
        /// <param name="filter">filter</param>
        public MtEntity(MegaTypeFlags filter)
        {
            Filter = filter;
            this.idList = new List<uint>();
            this.P2 = new CPoint2D();
            this.P3 = new CPoint3D();
        }

        /// <summary>
        /// Reads the nesting at once when given an entity with a non-zero id.
        /// </summary>
        public MtEntity(CMegaEntity ent)
        {
            Filter = MegaTypeFlags.ALL;
            this.idList = new List<uint>();
            this.P2 = new CPoint2D();
            this.P3 = new CPoint3D();
            this.Ent = ent;
            if (this.Ent != null && this.Ent.id != 0)
            {
                FindWrappedMacros();
            }
        }

        /// <summary>
        /// Element an einen Mausklick einlesen
        /// </summary>
        /// <returns>true=Erfolg</returns>
        public bool Click()
        {
            // Fills P2 and P3 with the clicked points and Ent with the pick or null; the nesting
            // is not read here, which ClickLoopMac adds.
            Megacad.Call.MouseHelp(LangSupp.Element, LangSupp.Cancel, 0);
            Ent = Entity.ClickEntity(Filter, out P2, out P3, SnapMode.LOCAL, true);
            return (this.Ent != null);
        }
        
        public void GetEntity(uint id)
        {
            // Ent becomes whatever the id lookup returns; nesting is read only for a found entity
            // with a non-zero id.
            this.Ent = Megacad.Call.GetEntity(id);
            if (this.Ent != null && this.Ent.id != 0)
            {
                FindWrappedMacros();
            }
        }

        /// <summary>
        /// Element mit Machrienverpackung an einen Mausklick einlesen
        /// </summary>
        /// <returns>true=Erfolg</returns>
        public bool ClickLoopMac()
        {
            if (this.Click())
            {
                this.FindWrappedMacros();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A MESUBINS stores its id at the current depth and goes one level deeper, and a MESUBEND
        /// goes one level up but never below 0. Reaching the selected entity stops the loop,
        /// leaving cnt and the first cnt ids as its enclosing chain. Example: INS A, INS B, END,
        /// INS C, then the picked entity gives cnt 2 with ids A and C.
        /// </summary>
        CB_Return CallbackLoopMac(CMegaEntity ent, object para)
        {
            if (ent.id == selId)     // stop
            {
                return CB_Return.STOP;
            }
            if (ent.type == MegaType.MESUBEND)
            {
                if (cnt > 0) cnt--;
            }
            else if (ent.type == MegaType.MESUBINS)
            {
                if (cnt <= idList.Count) idList.Add(0);
                idList[cnt] = ent.id;
                cnt++;
            }
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Resets depth and ids before every scan, so repeated reads on one instance do not mix
        /// results.
        /// </summary>
        void FindWrappedMacros()
        {
            selId = Ent.id;
            cnt = 0;
            this.idList.Clear();
            EntityList.EntityLoopEx(MegaTypeFlags.ALL, CallbackLoopMac, null, 0);
        }
    }
}
