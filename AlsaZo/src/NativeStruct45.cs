/*
 * Opaque 45-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 45)]

internal struct NativeStruct45
{
    // Fields
    private long data;
}
