/*
 * Opaque 288-byte native-class block, declared only for its size and layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 288)]
[NativeCppClass]

internal struct CUnmanagedDrawInvObj3D
{
    // Fields
    private long data;
}
