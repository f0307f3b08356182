/*
 * Two fields plus single bits: the hatch mode sits in 0x3, the hidden mode in 0x30, the turn flag
 * is 0x4 and the multi-object flag is 0x40.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum WorkCutViewFlags : uint
    {
        None = 0x0 ,
        XHatch_Defaults = 0 ,
        Xhatch_Off = 0x1 ,
        Xhatch_AllSame = 0x2 ,
        /// <summary>
        /// HasFlag(Xhatch_Off) is also true for Xhatch_ObjectDependent, because 3 contains bit 1.
        /// </summary>
        Xhatch_ObjectDependent = 0x3 ,
        XHatch_Turn90_Flag = 0x4 ,
        Hidden_Defaults = 0 ,
        Hidden_Off = 0x10 ,
        Hidden_All = 0x20 ,
        Hidden_Dashed = 0x30 ,
        MultiObj_Flag = 0x40,

        // Other names the callers use
        WCV_EDGES = Hidden_Off,
        WCV_F2O = None, WCV_IN = None, WCV_VISIBLE = None,
        WCV_OUT = MultiObj_Flag,
    }
}
