/*
 * Opaque 42-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[StructLayout(LayoutKind.Sequential, Size = 42)]
[UnsafeValueType]

internal struct NativeStruct42
{
    // Fields
    private long data;
}
