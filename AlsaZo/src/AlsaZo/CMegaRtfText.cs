/*
 * Rich text entity placed by a top-left point and two vectors, with two factors, flags and a raw
 * byte payload. The constructor fills in fresh point and vector objects, factors of 1, no flags
 * and a null payload. It then loads default RTF text attributes and sets the type.
 */
namespace AlsaZo
{
    // CMegaRtfText
    public class CMegaRtfText : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedRtfText));
        }

        private CPoint2D m_topLeft;
        private CVector2D m_topline;
        private CVector2D m_leftside_down;
        private double m_fac1;
        private double m_fac2;
        private MegaRtfTextFlags m_flags;
        /// <summary>
        /// Raw bytes of the text content; null after construction until the caller assigns it.
        /// </summary>
        private byte[] m_data;

        public CMegaRtfText()
        {
            bool constructing = true;
            try
            {
                // Each geometry member gets its own new object, so none of them is null after
                // successful construction.
                topLeft = new CPoint2D();
                topline = new CVector2D();
                leftside_down = new CVector2D();
                // Both factors start at 1 rather than the default 0.
                fac1 = 1;
                fac2 = 1;
                flags = MegaRtfTextFlags.None;
                data = null;
                attr.ReadDefaultAttributes(MegaType.MT_RTFTXT);
                type = MegaType.MT_RTFTXT;     // baseclass CMegaEntity

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CPoint2D topLeft
        {
            get => m_topLeft;
            set => m_topLeft = value;
        }

        public CVector2D topline
        {
            get => m_topline;
            set => m_topline = value;
        }

        public CVector2D leftside_down
        {
            get => m_leftside_down;
            set => m_leftside_down = value;
        }

        public double fac1
        {
            get => m_fac1;
            set => m_fac1 = value;
        }

        public double fac2
        {
            get => m_fac2;
            set => m_fac2 = value;
        }

        public MegaRtfTextFlags flags
        {
            get => m_flags;
            set => m_flags = value;
        }

        public byte[] data
        {
            get => m_data;
            set => m_data = value;
        }
    };
}
