/*
 * Uint flags; WriteLayerNames (1) is the one option besides None.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum WriteEntitiesSatFlags : uint
    {
        None = 0x0,
        WriteLayerNames = 0x1,
    }
}
