/*
 * Bit flags; All (15) is 1 | 2 | 4 | 8, the four single bits combined.
 */
using System;

namespace MelbeMex
{
    [Flags]
    public enum MaterialDrawerHolesSaveFlags
    {
        AvailableLengts = 1,
        FrontHoles = 2,
        MtsxParameters = 4,
        Other = 8,
        All = 15
    }
}
