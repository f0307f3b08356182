/*
 * Opaque 38-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 38)]

internal struct NativeStruct38
{
    // Fields
    private long data;
}
