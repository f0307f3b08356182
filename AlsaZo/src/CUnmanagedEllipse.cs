/*
 * Opaque 176-byte native-class block, declared only for its size and layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 176)]
[UnsafeValueType]

[NativeCppClass]
internal struct CUnmanagedEllipse
{
    // Fields
    private long data;
}
