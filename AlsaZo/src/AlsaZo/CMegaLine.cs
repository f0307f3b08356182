using System;

namespace AlsaZo
{
    /// <summary>
    /// Line from pntStart to pntEnd in the plane of its ecs.
    /// </summary>
    [Serializable()]
    public class CMegaLine : CMegaEntity
    {
        private CPoint2D m_pntStart;
        private CPoint2D m_pntEnd;

        private void PseudoConstructor()
        {
            m_pntStart = new CPoint2D();
            m_pntEnd = new CPoint2D();
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_LINE);
            type = MegaType.MT_LINE;
        }

        public CMegaLine()
        {
            PseudoConstructor();
        }

        public CMegaLine(double x1, double y1, double x2, double y2)
        {
            PseudoConstructor();
            m_pntStart = new CPoint2D(x1, y1);
            m_pntEnd = new CPoint2D(x2, y2);
        }

        /// <summary>
        /// The points are copied, so the caller's points are not shared with the line.
        /// </summary>
        public CMegaLine(CPoint2D pntStart, CPoint2D pntEnd)
            : this(pntStart.m_x, pntStart.m_y, pntEnd.m_x, pntEnd.m_y)
        {
        }

        public CPoint2D pntStart
        {
            get { return m_pntStart; }
            set { m_pntStart = value; }
        }

        public CPoint2D pntEnd
        {
            get { return m_pntEnd; }
            set { m_pntEnd = value; }
        }

        public override double GetLength()
        {
            return CPoint2D.DistanceBetween(m_pntStart, m_pntEnd);
        }

        /// <summary>
        /// Swaps start and end; the drawing changes only with a later ExChangeEntity.
        /// </summary>
        public void Reverse()
        {
            CPoint2D pnt = m_pntStart;
            m_pntStart = m_pntEnd;
            m_pntEnd = pnt;
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedLine));
        }
    }
}
