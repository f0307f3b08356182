/*
 * Bit flags: the direction bits 1 to 16 combine with the effect bits, for example Slide |
 * LeftToRight = 262144 + 1 = 262145.
 */
using System;

namespace MelbeMex
{
    [Flags]
    public enum PopupAnimations
    {
        None = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 4,
        BottomToTop = 8,
        Center = 16,
        Slide = 262144,
        Blend = 524288,
        Roll = 1048576,
        SystemDefault = 2097152
    }
}
