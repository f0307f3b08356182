using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 168-byte native line block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedLine
{
    // Fields
    private long data;
}
