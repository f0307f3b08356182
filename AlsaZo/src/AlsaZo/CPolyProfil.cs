/*
 * Pairs an array of polyline points with a 4×4 coordinate system matrix. Both are plain get/set
 * members with no checks, and both stay null until set.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using AlsaZo;

namespace AlsaZo
{
    public class CPolyProfil
    {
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
        public CMat44 ecs
        {
            get
            {
                return this.m_ecs;
            }
            set
            {
                this.m_ecs = value;
            }
        }

        private CPolyPt[] m_ppt;

        private CMat44 m_ecs;
    }
}
