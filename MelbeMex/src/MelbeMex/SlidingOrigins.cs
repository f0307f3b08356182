/*
 * Six values with DescriptionEx keys: the Zgoraj members hold 0–2 and the Spodaj members 3–5, with
 * Levo, Sredina and Desno in the same order in both, so DesnoSpodaj is 3 + 2 = 5.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum SlidingOrigins
    {
        [DescriptionEx("Data;SlidingOriginLeftTop")]
        LevoZgoraj = 0,

        [DescriptionEx("Data;SlidingOriginMiddleTop")]
        SredinaZgoraj = 1,

        [DescriptionEx("Data;SlidingOriginRightTop")]
        DesnoZgoraj = 2,

        [DescriptionEx("Data;SlidingOriginLeftBottom")]
        LevoSpodaj = 3,

        [DescriptionEx("Data;SlidingOriginMiddleBottom")]
        SredinaSpodaj = 4,

        [DescriptionEx("Data;SlidingOriginRightBottom")]
        DesnoSpodaj = 5
    }
}
