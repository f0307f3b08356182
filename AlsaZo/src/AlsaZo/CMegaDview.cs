using System;

namespace AlsaZo
{
    /// <summary>
    /// A view of the model placed on a sheet: its outline and the scale.
    /// </summary>
    [Serializable()]
    public class CMegaDview : CMegaEntity
    {
        private DviewType m_ktyp;
        private CMegaRect m_rec = new CMegaRect();
        private CPoint3D m_bpnt = new CPoint3D();
        private bool m_noFrm;
        private CPolyPt[] m_ppt;
        private double m_fac = 1.0;

        public CMegaDview()
        {
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_DVIEW);
            type = MegaType.MT_DVIEW;
        }

        /// <summary>
        /// The kind of outline: circle, polyline (ppt) or rectangle (rec).
        /// </summary>
        public DviewType ktyp
        {
            get { return m_ktyp; }
            set { m_ktyp = value; }
        }

        public CMegaRect rec
        {
            get { return m_rec; }
            set { m_rec = value; }
        }

        /// <summary>
        /// The point of the model shown at the view's reference point.
        /// </summary>
        public CPoint3D bpnt
        {
            get { return m_bpnt; }
            set { m_bpnt = value; }
        }

        /// <summary>
        /// No frame is drawn around the view.
        /// </summary>
        public bool noFrm
        {
            get { return m_noFrm; }
            set { m_noFrm = value; }
        }

        public CPolyPt[] ppt
        {
            get { return m_ppt; }
            set { m_ppt = value; }
        }

        public double fac
        {
            get { return m_fac; }
            set { m_fac = value; }
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedDview));
        }
    }
}
