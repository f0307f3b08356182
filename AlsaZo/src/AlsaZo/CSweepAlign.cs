/*
 * Stores the alignment settings of a sweep: a move type, an ortho type and a rotation angle as
 * plain get/set properties. Nothing here checks the values or relates them to each other.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CSweepAlign
    {
        internal static unsafe void Free(_SweepAlign* sweepAlign)
        {
        }

        public eMoveType MoveType
        {
            get
            {
                return this.m_moveType;
            }
            set
            {
                this.m_moveType = value;
            }
        }
        public eOrthoType OrthoType
        {
            get
            {
                return this.m_orthoType;
            }
            set
            {
                this.m_orthoType = value;
            }
        }
        /// <summary>
        /// Stored as given; this class sets no unit or range for the angle.
        /// </summary>
        public double RotateAngle
        {
            get
            {
                return this.m_rotateAngle;
            }
            set
            {
                this.m_rotateAngle = value;
            }
        }

        private eMoveType m_moveType;

        private eOrthoType m_orthoType;

        private double m_rotateAngle;
    }
}
