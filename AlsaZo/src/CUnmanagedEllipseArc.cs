using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 192-byte native ellipse arc block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 192)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedEllipseArc
{
    // Fields
    private long data;
}
