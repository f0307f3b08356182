using System;

namespace AlsaZo
{
    /// <summary>
    /// The two bits combine as 3.
    /// </summary>
    [Flags]
    public enum ParaPolyPtFlags : uint
    {
        PPF_Round = 1u,
        PPF_Corr = 2u,

        // Other names the callers use
        BevelTip = PPF_Corr,
        PARA_POLY_PT_0 = PPF_Round,
        FALSE = 0,
    }
}
