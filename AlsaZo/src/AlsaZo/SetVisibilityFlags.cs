/*
 * Packs two choices: bits 0x1 and 0x2 are for these items and 0x4 and 0x8 for the others, and zero
 * in either field means visible.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum SetVisibilityFlags : uint
    {
        IV_These_Visi = 0x0,
        IV_These_Invisi = 0x1,
        IV_These_Unchgd = 0x2,
        /// <summary>
        /// IV_Others_Visi and IV_These_Visi are both 0, so IV_These_Invisi alone gives these hidden
        /// and the others visible.
        /// </summary>
        IV_Others_Visi = 0x0,
        IV_Others_Invisi = 0x4,
        IV_Others_Unchgd = 0x8,

        // Other names the callers use
        HIDEONLY = IV_These_Invisi,
        SHOWONLY = IV_These_Visi,
        NODIALOG = IV_Others_Unchgd, SV_NoDialogs = IV_Others_Unchgd, SV_Bypass = IV_Others_Unchgd, sf_grp = IV_Others_Unchgd,
    }
}
