/*
 * Uint flags in which None is zero and ResetAutozoom is the single defined bit.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum OglViewFlags : uint
    {
        None = 0x0,
        ResetAutozoom = 0x1,
    }
}
