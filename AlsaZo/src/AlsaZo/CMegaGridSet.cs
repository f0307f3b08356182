/*
 * Holds grid and snap settings; GetGridSets reads the shared Module1.sm_gridSets through
 * Module1.DeepCopy, and SetGridSets writes this instance back through it.
 */
namespace AlsaZo
{
    using System.Runtime.InteropServices;

    public class CMegaGridSet
    {
        /// <summary>
        /// Static, so no instance is needed; the cast throws if DeepCopy returns an object of
        /// another type.
        /// </summary>
        public static CMegaGridSet GetGridSets()
        {
            return (CMegaGridSet)Module1.DeepCopy(Module1.sm_gridSets);
        }

        /// <summary>
        /// Replaces the shared settings as a whole rather than merging them with what was stored
        /// before.
        /// </summary>
        public void SetGridSets()
        {
            Module1.sm_gridSets = (CMegaGridSet)Module1.DeepCopy(this);
        }

        public CMegaGrid DrawGrid;
        public CMegaGrid SnapGrid;
        public CPoint2D PtGrid;
        public CPoint2D PtKeybd;
        public double UnitFactor;
        public GridSetUnits iUnit;
        private bool m_fCartesian;
        public bool fDraw;
        public bool fDrawVals;
        public bool fSnapVals;

        /// <summary>
        /// U1 marshals the flag as one byte across interop.
        /// </summary>
        public bool fCartesian
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_fCartesian;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_fCartesian = value;
            }
        }
    }
}
