/*
 * Opaque 160-byte native-class block, declared only for its size and layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 160)]
[UnsafeValueType]
[NativeCppClass]
internal struct CUnmanagedCircle
{
    // Fields
    private long data;
}
