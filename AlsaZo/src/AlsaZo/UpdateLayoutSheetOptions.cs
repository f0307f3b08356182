/*
 * None takes the implicit value 0, and DeleteLayout is the single option bit, 1.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum UpdateLayoutSheetOptions : uint
    {
        None,
        DeleteLayout = 1
    }
}
