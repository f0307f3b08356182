/*
 * Opaque 53-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]

[NativeCppClass]

[StructLayout(LayoutKind.Sequential, Size = 53)]

internal struct NativeStruct53
{
    // Fields
    private long data;
}
