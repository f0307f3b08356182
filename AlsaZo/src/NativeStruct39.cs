/*
 * Opaque 39-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 39)]

[NativeCppClass]

internal struct NativeStruct39
{
    // Fields
    private long data;
}
