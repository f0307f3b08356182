/*
 * An opaque 168-byte sequential block; Size pads its sole 8-byte field to the full length.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 168)]
    unsafe struct ReadFaceListPara_t
    {
        Int64 arf;
    }
}
