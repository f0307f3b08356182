/*
 * Opaque 176-byte native-class block, declared only for its size and layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]

[StructLayout(LayoutKind.Sequential, Size = 176)]

[UnsafeValueType]

internal struct CUnmanagedCircleArc
{
    // Fields
    private long data;
}
