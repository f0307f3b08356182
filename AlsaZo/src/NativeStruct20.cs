/*
 * Opaque 20-byte native block; the single int field fills only part of it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[StructLayout(LayoutKind.Sequential, Size = 20)]

internal struct NativeStruct20
{
    // Fields
    private int data;
}
