using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 424-byte native embedded file block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 424)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedEmbeddedFile
{
    // Fields
    private long data;
}
