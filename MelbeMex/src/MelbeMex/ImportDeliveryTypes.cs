/*
 * Two values with DescriptionEx keys; an unset field holds None (0).
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum ImportDeliveryTypes
    {
        [DescriptionEx("Data;None")]
        None = 0,
        [DescriptionEx("Data;StarmanXls")]
        StarmanXls = 1
    }
}
