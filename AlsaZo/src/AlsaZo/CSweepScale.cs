/*
 * Stores the scaling settings of a sweep: a scale type, an extend type, a profile LCrv and an
 * angle difference PhiDiff. All four are plain get/set properties with no checks. LCrv stays null
 * until set, and this code sets no units for PhiDiff.
 */
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CSweepScale
    {
        public eScaleType ScaleType
        {
            get
            {
                return this.m_scaleType;
            }
            set
            {
                this.m_scaleType = value;
            }
        }
        public eExtendType ExtendType
        {
            get
            {
                return this.m_extendType;
            }
            set
            {
                this.m_extendType = value;
            }
        }
        public CProfil LCrv
        {
            get
            {
                return this.m_lCrv;
            }
            set
            {
                this.m_lCrv = value;
            }
        }
        public double PhiDiff
        {
            get
            {
                return this.m_phiDiff;
            }
            set
            {
                this.m_phiDiff = value;
            }
        }

        private eScaleType m_scaleType;

        private eExtendType m_extendType;

        private CProfil m_lCrv;

        private double m_phiDiff;
    }
}
