/*
 * Describes a single B-spline curve: degree, rational, closed and periodic flags, a control point
 * array, its weights and knot vector, and two tolerances. It is the one-parameter counterpart of
 * the surface data, again made only of get/set pairs with no validation. The caller must keep
 * array lengths and degree consistent.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CBs3_Spline
    {
        public int degree
        {
            get
            {
                return this.m_degree;
            }
            set
            {
                this.m_degree = value;
            }
        }
        public bool rational
        {
            get
            {
                return this.m_rational;
            }
            set
            {
                this.m_rational = value;
            }
        }
        public bool closed
        {
            get
            {
                return this.m_closed;
            }
            set
            {
                this.m_closed = value;
            }
        }
        /// <summary>
        /// Set apart from closed, so any combination of the two flags can be stored.
        /// </summary>
        public bool periodic
        {
            get
            {
                return this.m_periodic;
            }
            set
            {
                this.m_periodic = value;
            }
        }
        public CPoint3D[] ctrlpts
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
        /// One weight per control point in NURBS terms; it matters only when rational is true, and
        /// its length is never checked here.
        /// </summary>
        public double[] weights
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
        /// <summary>
        /// Usual rule: knots = control points + degree + 1, so degree 2 with 4 points needs 7
        /// knots; this class does not check it.
        /// </summary>
        public double[] knots
        {
            get
            {
                return this.m_knots;
            }
            set
            {
                this.m_knots = value;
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
        private int m_degree;

        private bool m_rational;

        private bool m_closed;

        private bool m_periodic;

        private CPoint3D[] m_ctrlpts;

        private double[] m_weights;

        private double[] m_knots;

        private double m_ctrlptTol;

        private double m_knotTol;
    }
}
