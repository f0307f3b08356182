/*
 * Three colours 0 to 2, each with a DescriptionEx key; an unset field holds HGR.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum LiftCoverCapColors
    {
        [DescriptionEx("Data;HGR")]
        HGR = 0,

        [DescriptionEx("Data;SW")]
        SW = 1,

        [DescriptionEx("Data;TGR")]
        TGR = 2
    }
}
