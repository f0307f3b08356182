/*
 * Opaque 41-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 41)]

internal struct NativeStruct41
{
    // Fields
    private long data;
}
