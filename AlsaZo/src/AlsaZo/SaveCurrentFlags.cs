/*
 * SCF_Ask_2DWS is 0, so it is the value left when neither SCF_Do_2DWS nor SCF_No_2DWS is set.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum SaveCurrentFlags : uint
    {
        SCF_Extract = 0x1,
        SCF_Ask_2DWS = 0x0,
        SCF_Do_2DWS = 0x2,
        SCF_No_2DWS = 0x4,
        SCF_No_2DExt = 0x8,
    }
}
