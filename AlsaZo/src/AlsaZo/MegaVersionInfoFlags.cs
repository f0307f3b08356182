/*
 * Values step by 0x10 from 0x10 to 0xb0, so they share bits: REVISION (0x30) equals DESCRIPTION |
 * MAIN_NR.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum MegaVersionInfoFlags : uint
    {
        DESCRIPTION = 0x10,
        MAIN_NR = 0x20,
        REVISION = 0x30,
        SERIAL_NR = 0x40,
        ACIS_VERSION = 0x50,
        OEM_VERSION = 0x60,
        OEM_VERSION_NR = 0x70,
        F_3D = 0x80,
        F_ACIS = 0x90,
        F_UNFOLD = 0xa0,
        F_SF = 0xb0,
    }
}
