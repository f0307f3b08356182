using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque 160-byte native macro block; the size must match the native type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 160)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedMacro
{
    // Fields
    private long data;
}
