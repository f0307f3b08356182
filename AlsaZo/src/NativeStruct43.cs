/*
 * Opaque 43-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 43)]

internal struct NativeStruct43
{
    // Fields
    private long data;
}
