/*
 * Derives hole data from the ellipse entities collected under this object. CalcConeData takes the
 * first two ellipses for diameter, depth, both end centres and a D-form flag. It must run before
 * CompareConeData or IsVerticalHole, which read the stored centres. CompareConeData then moves
 * PntCenter to whichever centre a plane's contour does not hold, and SetConeDirection copies that
 * plane's normal into dir.
 */
using System;
using System.Linq;
using AlsaZo;

namespace Cnc3D
{
    public class Cone : TraverseObj
    {
        private CFcone cone;

        private CPoint3D centre1;
        private CPoint3D centre2;

        public bool used;
        public bool D_form_hole;
        public double xm;
        public double ym;
        public double zm;
        public double dia;
        public double dep;
        public CVector3D dir;

        public CPoint3D PntCenter
        {
            get { return new CPoint3D(xm, ym, zm); }
            set
            {
                xm = value.x;
                ym = value.y;
                zm = value.z;
            }
        }

        public Cone(CFcone cn, double l, double w, double t, SubAttrData data)
            : base(l, w, t, new CVector3D(0, 0, -1))
        {
            this.cone = cn;
            this.SubData = data;
            used = false;
            D_form_hole = false;
            dir = new CVector3D(0, 0, 1);
        }

        internal void CalcConeData()
        {
            var args = from CTraverseObject c in this.Entities
                       where c is CElip
                       select c as CElip;
            var e = args.ToArray();

            // With fewer than two ellipses the method returns early and every field keeps its
            // earlier value.
            if (e.Length < 2)
                return;

            // Both values are rounded to 2 places; e.g. centres (10,20,0) and (10,20,12) give dep
            // 12.
            dia = Math.Round(2 * e[0].minor_radius, 2);
            centre1 = e[0].centre.Round(6);
            centre2 = e[1].centre.Round(6);
            dep = Math.Round(e[0].centre.DistanceToPoint(e[1].centre), 2);
            PntCenter = e[0].centre.Round(6);

            // Only x and y of PntCenter come from the first centre; z is replaced by ThkElem.
            zm = ThkElem;

            D_form_hole = !(e[0].start_angle == e[0].end_angle);
        }

        internal void SetConeDirection(Plane plane)
        {
            dir = plane.Normal.Clone();
        }

        internal bool CompareConeData(Plane pPlane)
        {
            foreach (var o in pPlane.Kontura.Items)
            {
                if (o.type == MegaType.MD_ELIP)
                {
                    // The first contour ellipse matching either stored centre decides, and
                    // PntCenter takes the opposite centre.
                    if (centre1 == o.PntCenter)
                    {
                        PntCenter = centre2.Round(6);
                        return true;
                    }
                    if (centre2 == o.PntCenter)
                    {
                        PntCenter = centre1.Round(6);
                        return true;
                    }
                }
            }
            return false;
        }

        internal bool IsVerticalHole()
        {
            // Centres stay null until CalcConeData has found two ellipses.
            if (centre1 == null)
                return false;
            if (centre2 == null)
                return false;

            // Only x and y are compared, so centres differing just in z count as vertical.
            if (centre1.ToPoint2D() == centre2.ToPoint2D())
                return true;
            return false;
        }



    }
}
