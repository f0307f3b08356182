using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 216-byte native rtf text block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 216)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedRtfText
{
    // Fields
    private long data;
}
