/*
 * Carries the data of a B-spline surface: for each of the u and v directions a degree, a rational
 * flag, a form and a pole kind, plus a two-dimensional grid of control points with a matching
 * weight grid, one knot vector per direction, and tolerances for control points and knots. Every
 * member is a plain get/set pair over a private field, with no checks and no logic. Whoever fills
 * the object must keep the degrees, knot lengths and grid sizes consistent. Unset members keep
 * their defaults: zero, false or null.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CBs3_Face
    {
        public int degree_u
        {
            get
            {
                return this.m_degreeU;
            }
            set
            {
                this.m_degreeU = value;
            }
        }
        public bool rational_u
        {
            get
            {
                return this.m_rationalU;
            }
            set
            {
                this.m_rationalU = value;
            }
        }
        public FaceFormEnum form_u
        {
            get
            {
                return this.m_formU;
            }
            set
            {
                this.m_formU = value;
            }
        }
        public FacePoleEnum pole_u
        {
            get
            {
                return this.m_poleU;
            }
            set
            {
                this.m_poleU = value;
            }
        }
        public int degree_v
        {
            get
            {
                return this.m_degreeV;
            }
            set
            {
                this.m_degreeV = value;
            }
        }
        public bool rational_v
        {
            get
            {
                return this.m_rationalV;
            }
            set
            {
                this.m_rationalV = value;
            }
        }
        public FaceFormEnum form_v
        {
            get
            {
                return this.m_formV;
            }
            set
            {
                this.m_formV = value;
            }
        }
        public FacePoleEnum pole_v
        {
            get
            {
                return this.m_poleV;
            }
            set
            {
                this.m_poleV = value;
            }
        }
        /// <summary>
        /// The grid has no fixed size, and nothing here ties its two dimensions to the lengths of
        /// knots_u and knots_v.
        /// </summary>
        public CPoint3D[,] ctrlpts
        {
            get
            {
                return this.m_ctrlpts;
            }
            set
            {
                this.m_ctrlpts = value;
            }
        }
        /// <summary>
        /// Meant to match ctrlpts entry for entry; in NURBS terms the weights only take effect in a
        /// direction flagged rational, but this class never reads them.
        /// </summary>
        public double[,] weights
        {
            get
            {
                return this.m_weights;
            }
            set
            {
                this.m_weights = value;
            }
        }
        public double ctrlpt_tol
        {
            get
            {
                return this.m_ctrlptTol;
            }
            set
            {
                this.m_ctrlptTol = value;
            }
        }
        /// <summary>
        /// In the usual B-spline rule, knot count = control points in that direction + degree + 1,
        /// so degree 3 with 5 points along u needs 9 knots; nothing here enforces that.
        /// </summary>
        public double[] knots_u
        {
            get
            {
                return this.m_knotsU;
            }
            set
            {
                this.m_knotsU = value;
            }
        }
        public double[] knots_v
        {
            get
            {
                return this.m_knotsV;
            }
            set
            {
                this.m_knotsV = value;
            }
        }
        /// <summary>
        /// Stored only; nothing in this class compares knots against this tolerance.
        /// </summary>
        public double knot_tol
        {
            get
            {
                return this.m_knotTol;
            }
            set
            {
                this.m_knotTol = value;
            }
        }

        private int m_degreeU;

        private bool m_rationalU;

        private FaceFormEnum m_formU;

        private FacePoleEnum m_poleU;

        private int m_degreeV;

        private bool m_rationalV;

        private FaceFormEnum m_formV;

        private FacePoleEnum m_poleV;

        private CPoint3D[,] m_ctrlpts;

        private double[,] m_weights;

        private double m_ctrlptTol;

        private double[] m_knotsU;

        private double[] m_knotsV;

        private double m_knotTol;
    }
}
