/*
 * Combinable bits Simplify (1) and Merge (2); together they make 3.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum RepairBodyFlags : uint
    {
        None = 0x0,
        Simplify = 0x1,
        Merge = 0x2,
    }
}
