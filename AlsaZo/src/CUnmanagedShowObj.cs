using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 440-byte native show obj block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 440)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedShowObj
{
    // Fields
    private long data;
}
