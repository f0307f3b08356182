/*
 * Polyline entity: the constructor loads default MT_POLYLN attributes, sets the type and allocates
 * the four-element rec array, and disposes the base if any of that throws. The rest are plain
 * properties over the point array and the area values. MakeMegaCadData sizes the unmanaged block
 * for CUnmanagedPolyLine.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CMegaPolyLine : CMegaEntity
    {
        /// <summary>
        /// The block size comes from CUnmanagedPolyLine, so the unmanaged data matches the polyline
        /// layout.
        /// </summary>
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedPolyLine));
        }

        public CMegaPolyLine()
        {
            bool constructed = false;
            try
            {
                attr = new CMegaAttributes();
                attr.ReadDefaultAttributes(MegaType.MT_POLYLN);
                this.type = MegaType.MT_POLYLN;
                // Always length 4; since rec has no setter and the field is readonly, this array
                // stays the one in use for the object's lifetime.
                this.m_rec = new double[4];
                constructed = true;
            }
            finally
            {
                // On an exception before constructed is set, the base is disposed so a half-built
                // entity does not keep its resources.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        public double a_hig
        {
            get
            {
                return this.m_aHig;
            }
            set
            {
                this.m_aHig = value;
            }
        }
        public double a_wid
        {
            get
            {
                return this.m_aWid;
            }
            set
            {
                this.m_aWid = value;
            }
        }
        public double a_qud
        {
            get
            {
                return this.m_aQud;
            }
            set
            {
                this.m_aQud = value;
            }
        }
        public double a_rad
        {
            get
            {
                return this.m_aRad;
            }
            set
            {
                this.m_aRad = value;
            }
        }
        /// <summary>
        /// The four byte properties hold 0–255 each; nothing here checks what values are allowed.
        /// </summary>
        public byte fArea
        {
            get
            {
                return this.m_fArea;
            }
            set
            {
                this.m_fArea = value;
            }
        }
        public byte fnFrame
        {
            get
            {
                return this.m_fnFrame;
            }
            set
            {
                this.m_fnFrame = value;
            }
        }
        public byte atype
        {
            get
            {
                return this.m_atype;
            }
            set
            {
                this.m_atype = value;
            }
        }
        public byte afill
        {
            get
            {
                return this.m_afill;
            }
            set
            {
                this.m_afill = value;
            }
        }
        /// <summary>
        /// Null until set; the setter stores the array given, with no length check.
        /// </summary>
        public CPolyPt[] ppt
        {
            get
            {
                return this.m_ppt;
            }
            set
            {
                this.m_ppt = value;
            }
        }
        /// <summary>
        /// Getter only, but it returns the array itself, so callers can change its four elements in
        /// place though not replace it.
        /// </summary>
        public double[] rec
        {
            get
            {
                return this.m_rec;
            }
        }

        private double m_aHig;

        private double m_aWid;

        private double m_aQud;

        private double m_aRad;

        private byte m_fArea;

        private byte m_fnFrame;

        private byte m_atype;

        private byte m_afill;

        private CPolyPt[] m_ppt;

        private readonly double[] m_rec;
    }
}
