/*
 * Holds a profile in two forms, a polyline profile p and an entity array e, plus its own
 * coordinate system. Setters store what they are given, and nothing here requires either form or
 * relates them. p carries its own ecs as well, independent of this one.
 */
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CProfil
    {
        public CPolyProfil p
        {
            get
            {
                return this.m_p;
            }
            set
            {
                this.m_p = value;
            }
        }
        public CMegaEntity[] e
        {
            get
            {
                return this.m_e;
            }
            set
            {
                this.m_e = value;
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

        private CPolyProfil m_p;

        private CMegaEntity[] m_e;

        private CMat44 m_ecs;
    }
}
