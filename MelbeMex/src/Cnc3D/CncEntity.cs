/*
 * Pairs a CMegaEntity with a CncObject and an Mtc, held in settable properties with no checks.
 */
using AlsaZo;

namespace Cnc3D
{
    public class CncEntity
    {
        public CMegaEntity Entity
        {
            get; set;
        }

        public CncObject pCncObject { get; set; }

        public Mtc pMtc { get; set; }

        public CncEntity()
        {

        }

        /// <summary>
        /// Sets only Entity, so pCncObject and pMtc stay null until assigned.
        /// </summary>
        public CncEntity(CMegaEntity ent)
        {
            Entity = ent;
        }
    }
}
