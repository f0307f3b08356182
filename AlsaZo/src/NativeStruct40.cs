/*
 * Opaque 40-byte native block; its size comes from the Size attribute alone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[UnsafeValueType]

[StructLayout(LayoutKind.Sequential, Size = 40)]

internal struct NativeStruct40
{
    // Fields
    private long data;
}
