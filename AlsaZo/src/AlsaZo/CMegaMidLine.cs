/*
 * Midline entity made of a centre point plus plain distance, radius and angle values, all set by
 * the caller after construction. The constructor creates the point, loads default midline
 * attributes and sets the type. The size hook reports the unmanaged midline layout to the base
 * class.
 */
#pragma warning disable CS0419, CS1587, CS1573

namespace AlsaZo
{
    public class CMegaMidLine : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedMidLine));
        }

        private CPoint2D m_mpt;
        private double m_cLen;
        private double m_sLen;
        private double m_lLen;
        private double m_rad;
        private double m_radC;
        private double m_phi;

        // create a midline entity
        public CMegaMidLine()
        {
            // Set to false only after the last step, so an exception in any earlier step makes the
            // finally block dispose the partial object.
            bool constructing = true;
            try
            {
                // Created first so mpt is never null after successful construction, even though
                // the numeric values start at zero.
                mpt = new CPoint2D();

                attr = new CMegaAttributes();
                attr.ReadDefaultAttributes(MegaType.MT_MIDLIN);

                type = MegaType.MT_MIDLIN;     // baseclass CMegaEntity
                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CPoint2D mpt
        {
            get => m_mpt;
            set => m_mpt = value;
        }

        // center to start distance (only side lines)
        public double cLen
        {
            get => m_cLen;
            set => m_cLen = value;
        }

        // start to end distance (only 3 point midlines)
        public double sLen
        {
            get => m_sLen;
            set => m_sLen = value;
        }

        // length of polyline
        public double lLen
        {
            get => m_lLen;
            set => m_lLen = value;
        }

        // radius of start and end radius
        public double rad
        {
            get => m_rad;
            set => m_rad = value;
        }

        // radius of center radius
        public double radC
        {
            get => m_radC;
            set => m_radC = value;
        }

        // enclosed angle
        public double phi
        {
            get => m_phi;
            set => m_phi = value;
        }
    };
}
