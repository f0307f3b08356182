using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 152-byte native obj3d block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedObj3D
{
    // Fields
    private long data;
}
