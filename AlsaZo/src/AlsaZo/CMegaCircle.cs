/*
 * Represents a full circle entity as a center point and a radius. Both constructors run
 * PseudoConstructor first, so the circle type and its default attributes are set before any
 * geometry is assigned. GetLength returns the circumference, and MakeMegaCadData passes the size
 * of the unmanaged circle record to the base overload.
 */
using System;

namespace AlsaZo
{
    /// <summary>
    /// Full circle with a center and a radius.
    /// </summary>
    [Serializable()]
    public class CMegaCircle : CMegaEntity
    {
        private CPoint2D m_pntCenter;
        private double m_rd;

        private void PseudoConstructor()
        {
            m_pntCenter = new CPoint2D();
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_CIRCLE);
            type = MegaType.MT_CIRCLE;
        }

        public CMegaCircle()
        {
            PseudoConstructor();
        }

        public CMegaCircle(CPoint2D pnt, double rd)
        {
            PseudoConstructor();
            // A new CPoint2D is built from pnt instead of keeping the caller's object.
            m_pntCenter = new CPoint2D(pnt);
            m_rd = rd;
        }

        public CPoint2D pntCenter
        {
            get { return m_pntCenter; }
            // Unlike the constructor, the setter stores the given object as it is.
            set { m_pntCenter = value; }
        }

        public double rd
        {
            get { return m_rd; }
            set { m_rd = value; }
        }

        public override double GetLength()
        {
            // The circumference: rd = 2 gives 4π ≈ 12.566. rd is not checked, so a negative radius
            // gives a negative length.
            return 2.0 * Math.PI * m_rd;
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedCircle));
        }
    }
}
