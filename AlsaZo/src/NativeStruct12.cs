/*
 * Opaque 12-byte native block; the single int field fills only part of it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[StructLayout(LayoutKind.Sequential, Size = 12)]

internal struct NativeStruct12
{
    // Fields
    private int data;
}
