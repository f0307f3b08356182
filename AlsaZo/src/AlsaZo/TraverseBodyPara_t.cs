/*
 * An opaque 152-byte sequential block with the Ansi charset; Size pads its single 8-byte field to
 * 152 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 152)]
    unsafe struct TraverseBodyPara_t
    {
        Int64 bcm;
    }
}
