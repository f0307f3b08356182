/*
 * Two values, Hole (0, the default) and Cut, each with a DescriptionEx key.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum InteriorHoleType
    {
        [DescriptionEx("Data;InteriorHole")]
        Hole = 0,
        [DescriptionEx("Data;InteriorCut")]
        Cut = 1
    }
}
