/*
 * Option bits from 0x2 to 0x20, leaving 0x1 unnamed; Contour, hatch and MA_PptPlanes are all the
 * single bit SA_Closed.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum SelectAreaOptions : uint
    {
        SA_Closed = 0x2,
        SA_One = 0x4,
        SA_Want_Ecs = 0x8,
        SA_Insel = 0x10,
        SA_NoInit = 0x20,

        // Other names the callers use
        Contour = SA_Closed, hatch = SA_Closed, MA_PptPlanes = SA_Closed,
        InsideArea = SA_Insel,
        MA_FreeTrace = SA_One,
    }
}
