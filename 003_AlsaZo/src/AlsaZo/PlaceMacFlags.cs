using System;

namespace AlsaZo
{
    /// <summary>
    /// The TAKE bits each make the matching value be used; they combine freely.
    /// </summary>
    [Flags]
    public enum PlaceMacFlags : uint
    {
        PMF_EXCLUSIVE = 0x1,
        PMF_TAKE_FAC = 0x2,
        PMF_TAKE_YFAC = 0x4,
        PMF_TAKE_PHI = 0x8,
        PMF_TAKE_DPT = 0x10,
        PMF_TAKE_DPT3D = 0x20,
        PMF_ONLY1 = 0x40,
        PMF_NO_SAVECOUNT = 0x80,
        PMF_TAKE_FRM = 0x100,
        PMF_TAKE_ZFAC = 0x200,
        PMF_TAKE_RPT = 0x400,
        PMF_TAKE_DCS = 0x800,
        /// <summary>
        /// Highest bit here is 0x1000; a new flag would need 0x2000.
        /// </summary>
        PMF_VARIABLEN = 0x1000,
    }
}
