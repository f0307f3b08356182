/*
 * The bits are TRV_Trans (1) and TRV_Edge (8); NONE, OB_TB_DEFAULT and NoInter all equal zero.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum TraverseBodyFlags : uint
    {
        None = 0x0,
        TRV_Trans = 1,
        TRV_Edge = 8,

        // Other names the callers use
        NONE = None, OB_TB_DEFAULT = None, NoInter = None,
        ALL_SUBTYPES = TRV_Edge,
    }
}
