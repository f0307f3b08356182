/*
 * An opaque 24-byte sequential block with the Ansi charset; Size extends its one 8-byte field to
 * 24 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 24)]
    unsafe struct ReadFeatureListPara_t
    {
        Int64 ard;
    }
}
