/*
 * Opaque 280-byte native-class block; the Size attribute sets its full length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[StructLayout(LayoutKind.Sequential, Size = 280)]
[UnsafeValueType]

[NativeCppClass]
internal struct CUnmanagedDview
{
    // Fields
    private long data;
}
