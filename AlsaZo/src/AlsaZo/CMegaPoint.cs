/*
 * Point entity made of a location plus a point symbol. Every constructor first runs
 * PseudoConstructor, which creates the location and symbol objects, loads default point attributes
 * and sets the symbol defaults. Only then do the constructors write the coordinates, so a given
 * location replaces the zero point but changes nothing else.
 */
namespace AlsaZo
{
    // CMegaPoint
    public class CMegaPoint : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedPoint));
        }

        private CPoint2D m_pnt;
        private CPointSymbol m_sym;

        // pseudoconstructor
        internal void PseudoConstructor()
        {
            // Must come before the constructors write pnt.m_x and pnt.m_y, because those assign
            // into this object rather than replacing it.
            pnt = new CPoint2D();
            attr = new CMegaAttributes();
            sym = new CPointSymbol();
            attr.ReadDefaultAttributes(MegaType.MT_POINT);
            type = MegaType.MT_POINT;     // baseclass CMegaEntity

            // The defaults give a cross symbol of size 0.1, taken as relative (fAbs false), at a
            // percentage of 1.
            sym.size = 0.1;                   // Point size
            sym.fAbs = false;                 // Point size is relative
            sym.perc = 1;                       // Point size percentage
            sym.pntType = PointSymbolType.SYM_Cross;  // Point type
        }

        // construct a new POINT
        public CMegaPoint(CPoint2D pntIn /*Reference*/)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor();

                // Copies the coordinates instead of keeping pntIn, so later changes to the
                // caller's point do not move this entity.
                pnt.m_x = pntIn.m_x;  // Set location
                pnt.m_y = pntIn.m_y;  // Set location

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        // construct a new POINT
        public CMegaPoint(double x, double y)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor();

                pnt.m_x = x;  // Set location
                pnt.m_y = y;  // Set location

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        // construct a new POINT
        public CMegaPoint()
        {
            bool constructing = true;
            try
            {
                PseudoConstructor();

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CPoint2D pnt
        {
            get => m_pnt;
            set => m_pnt = value;
        }

        public CPointSymbol sym
        {
            get => m_sym;
            set => m_sym = value;
        }
    };
}
