/*
 * STF_Only2D is zero, the empty mask; the other four options are bits 1 to 8.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum SaveToFlags : uint
    {
        STF_Only2D = 0x0,
        STF_2D_And_3D = 0x1,
        STF_SaveNoOwn = 0x2,
        STF_WriteAccessBlock = 0x4,
        CreatePath = 0x8,
    }
}
