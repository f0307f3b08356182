using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 152-byte native polygon block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedPolygon
{
    // Fields
    private long data;
}
