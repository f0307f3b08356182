/*
 * An opaque 40-byte sequential block: StructLayout Size pads its single 8-byte field out to the
 * full 40 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlsaZo
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 40)]
    struct GetStrAttribs_t
    {
        Int64 bck; // must keep here for sizeof
    }
}
