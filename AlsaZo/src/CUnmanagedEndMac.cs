using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 136-byte native end mac block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedEndMac
{
    // Fields
    private long data;
}
