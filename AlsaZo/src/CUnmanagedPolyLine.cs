using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 216-byte native poly line block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 216)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedPolyLine
{
    // Fields
    private long data;
}
