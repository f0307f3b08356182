/*
 * Represents an ellipse entity as a center, two radii ra and rb, and the angle an of its first
 * axis. The radii and the angle start at zero, and the center starts as a fresh point. The
 * constructor calls PseudoConstructor, which is internal virtual, so a derived type can replace
 * the type and default attributes the constructor sets up. MakeMegaCadData passes the size of the
 * unmanaged ellipse record to the base overload.
 */
using System;

namespace AlsaZo
{
    /// <summary>
    /// Ellipse with a center, two radii (ra, rb) and the angle an of its first axis.
    /// </summary>
    [Serializable()]
    public class CMegaEllipse : CMegaEntity
    {
        private CPoint2D m_pntCenter;
        private double m_ra;
        private double m_rb;
        private double m_an;

        /// <summary>
        /// When a derived object is built, the override runs here in place of this method; the
        /// elliptic arc's override calls this method first.
        /// </summary>
        internal virtual void PseudoConstructor()
        {
            m_pntCenter = new CPoint2D();
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_ELLIPS);
            type = MegaType.MT_ELLIPS;
        }

        public CMegaEllipse()
        {
            PseudoConstructor();
        }

        public CPoint2D pntCenter
        {
            get { return m_pntCenter; }
            set { m_pntCenter = value; }
        }

        public double ra
        {
            get { return m_ra; }
            set { m_ra = value; }
        }

        public double rb
        {
            get { return m_rb; }
            set { m_rb = value; }
        }

        public double an
        {
            get { return m_an; }
            set { m_an = value; }
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedEllipse));
        }
    }
}
