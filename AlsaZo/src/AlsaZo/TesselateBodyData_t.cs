/*
 * An opaque 224-byte sequential block; Size pads its one 8-byte field to 224 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 224)]
    unsafe struct TesselateBodyData_t
    {
        Int64 bch;
    }
}
