/*
 * Holds a 3D box as two corner points, the lower-left and the upper-right, which XML serialisation
 * writes in that order.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CBox3D
    {
        private CPoint3D m_lowerLeft;
        private CPoint3D m_upperRight;
        /// <summary>
        /// Both corners are created here, so a new box never has null corners; only a setter can
        /// put null in.
        /// </summary>
        public CBox3D()
        {
            m_lowerLeft = new CPoint3D();
            m_upperRight = new CPoint3D();
        }
        /// <summary>
        /// Order fixes the XML element sequence: LowerLeft is written first and UpperRight second.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Order = 1)]
        public CPoint3D LowerLeft
        {
            get
            {
                return this.m_lowerLeft;
            }
            set
            {
                this.m_lowerLeft = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public CPoint3D UpperRight
        {
            get
            {
                return this.m_upperRight;
            }
            set
            {
                this.m_upperRight = value;
            }
        }
    }
}
