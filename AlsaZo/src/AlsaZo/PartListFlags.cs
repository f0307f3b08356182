/*
 * Byte option bits; 0x10 is skipped, and PART_Level0 uses 0x20.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum PartListFlags : byte
    {
        PART_All = 0x1,
        PART_Mac = 0x2,
        PART_Ent = 0x4,
        PART_NoCnt = 0x8,
        PART_Level0 = 0x20,
    }
}
