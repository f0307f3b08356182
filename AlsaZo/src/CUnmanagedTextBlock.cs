using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 320-byte native text block block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 320)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedTextBlock
{
    // Fields
    private long data;
}
