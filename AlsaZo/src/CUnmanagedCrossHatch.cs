/*
 * Opaque 224-byte native-class block; the Size attribute sets its full length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 224)]

[UnsafeValueType]

internal struct CUnmanagedCrossHatch
{
    // Fields
    private long data;
}
