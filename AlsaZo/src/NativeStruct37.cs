/*
 * Opaque 37-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 37)]

internal struct NativeStruct37
{
    // Fields
    private long data;
}
