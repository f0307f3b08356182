/*
 * Opaque 480-byte native-class block; the Size attribute sets its full length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 480)]
[UnsafeValueType]
internal struct CUnmanagedDimension
{
    // Fields
    private long data;
}
