using System;

namespace AlsaZo
{
    /// <summary>
    /// Four independent one-byte bits; 0 means none of them is set.
    /// </summary>
    [Flags]
    public enum LayerGroupFlags : byte
    {
        LGF_On = 0x1,
        LGF_Lock = 0x2,
        LGF_Attr = 0x4,
        LGF_Expand = 0x8,

        // Other names the callers use: a layer that is not on is hidden
        Hide = 0, LOCKED = LGF_Lock,
    }
}
