/*
 * A callback that receives an unsigned 32-bit tick count and the caller's object.
 */
using System;

namespace AlsaZo
{
    public delegate CB_Return SimulationCallback(UInt32 ticks, object obj);
}
