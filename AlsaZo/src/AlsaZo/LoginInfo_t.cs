/*
 * An opaque 296-byte sequential block; StructLayout Size pads its lone 8-byte field to that
 * length.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlsaZo
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 296)]
    unsafe struct LoginInfo_t
    {
        Int64 arx;
    }
}
