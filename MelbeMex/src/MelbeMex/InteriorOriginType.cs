/*
 * Nine origin points of a three-by-three grid, each member tagged with a DescriptionEx key; an
 * unset value is LeftTop.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Each value is the horizontal part times three plus the vertical part, with Left/Middle/Right
    /// as 0–2 and Top/Middle/Bottom as 0–2, so RightMiddle is 2*3+1 = 7.
    /// </summary>
    public enum InteriorOriginType
    {
        [DescriptionEx("Data;InteriorOriginLeftTop")]
        LeftTop = 0,
        [DescriptionEx("Data;InteriorOriginLeftMiddle")]
        LeftMiddle = 1,
        [DescriptionEx("Data;InteriorOriginLeftBottom")]
        LeftBottom = 2,
        [DescriptionEx("Data;InteriorOriginMiddleTop")]
        MiddleTop = 3,
        [DescriptionEx("Data;InteriorOriginMiddleMiddle")]
        MiddleMiddle = 4,
        [DescriptionEx("Data;InteriorOriginMiddleBottom")]
        MiddleBottom = 5,
        [DescriptionEx("Data;InteriorOriginRightTop")]
        RightTop = 6,
        [DescriptionEx("Data;InteriorOriginRightMiddle")]
        RightMiddle = 7,
        [DescriptionEx("Data;InteriorOriginRightBottom")]
        RightBottom = 8
    }
}
