using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 200-byte native mid line block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 200)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedMidLine
{
    // Fields
    private long data;
}
