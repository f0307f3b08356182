/*
 * The numbers don't follow declaration order: Top is 0, Bottom 1, Front 2, Back 3, Left 4 and
 * Right 5, so an unset value is Top.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum InteriorSideType
    {
        [DescriptionEx("Data;InteriorSideLeft")]
        Left = 4,

        [DescriptionEx("Data;InteriorSideRight")]
        Right = 5,

        [DescriptionEx("Data;InteriorSideTop")]
        Top = 0,

        [DescriptionEx("Data;InteriorSideBottom")]
        Bottom = 1,

        [DescriptionEx("Data;InteriorSideBack")]
        Back = 3,

        [DescriptionEx("Data;InteriorSideFront")]
        Front = 2
    }
}
