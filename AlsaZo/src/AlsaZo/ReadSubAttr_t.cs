/*
 * An opaque 48-byte sequential block; Size pads its single 8-byte field to 48 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlsaZo
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48)]
    unsafe struct ReadSubAttr_t
    {
        Int64 bea;
    }
}
