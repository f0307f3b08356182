/*
 * A list of CncEntity items, each added by wrapping one CAD entity of the given list.
 */
using AlsaZo;
using System.Collections.Generic;

namespace Cnc3D
{
    public class CncElementList : List<CncEntity>
    {
        public void AddEntities(List<CMegaEntity> list)
        {
            foreach (CMegaEntity ent in list)
            {
                Add(new CncEntity(ent));
            }
        }
    }
}
