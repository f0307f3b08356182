/*
 * Three placements 0 to 2, each with a DescriptionEx key; an unset value is NaFronti.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum SilencerTypes
    {
        [DescriptionEx("Data;OnFront")]
        NaFronti = 0,

        [DescriptionEx("Data;OnCorpus")]
        NaKorpususCela = 1,

        [DescriptionEx("Data;OnCorpusSide")]
        NaKorpususStrani = 2
    }
}
