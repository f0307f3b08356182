using System;

namespace AlsaZo
{
    /// <summary>
    /// Closes the entities of a macro; it has no data of its own.
    /// </summary>
    [Serializable()]
    public class CMegaEndMac : CMegaEntity
    {
        public CMegaEndMac()
        {
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_ENDMAC);
            type = MegaType.MT_ENDMAC;
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedEndMac));
        }
    }
}
