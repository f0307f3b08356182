using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 168-byte native point block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedPoint
{
    // Fields
    private long data;
}
