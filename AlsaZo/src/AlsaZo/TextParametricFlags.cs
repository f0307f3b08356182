using System;

namespace AlsaZo
{
    /// <summary>
    /// Undefined is 0; the two other bits combine as 3.
    /// </summary>
    [Flags]
    public enum TextParametricFlags : byte
    {
        Undefined = 0x0,
        OnlyIdentifier = 1,
        FilledIn = 2,

        // Other names the callers use
        MR_VARTEXT = FilledIn,
    }
}
