/*
 * Int flags: None is zero and UpdateActive (bit 1) is the only option.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum WorkViewFlags : int
    {
        None = 0x0,
        UpdateActive = 0x1
    }
}
