/*
 * Polygon entity holding its vertices as a CPoint2D array, which stays null until the caller sets
 * it. The constructor loads the MT_SPLINE default attributes and sets type to MT_SPLINE, and
 * CMegaSpline inherits all of this unchanged.
 */
namespace AlsaZo
{
    // CMegaPolygon
    public class CMegaPolygon : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedPolygon));
        }

        private CPoint2D[] m_pnt;

        public CMegaPolygon()
        {
            bool constructing = true;
            try
            {
                attr = new CMegaAttributes();
                attr.ReadDefaultAttributes(MegaType.MT_SPLINE);
                type = MegaType.MT_SPLINE;   // baseclass CMegaEntity

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CPoint2D[] pnt
        {
            get => m_pnt;
            set => m_pnt = value;
        }
    };
}
