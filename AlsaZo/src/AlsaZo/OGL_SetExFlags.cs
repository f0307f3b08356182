/*
 * The single flag bit is BgFillIsValid (1); zero means no flag is set.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum OGL_SetExFlags : uint
    {
        BgFillIsValid = 1u,
    }
}
