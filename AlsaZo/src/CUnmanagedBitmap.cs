/*
 * Opaque 704-byte native-class block; its Size attribute, not its one field, fixes its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[StructLayout(LayoutKind.Sequential, Size = 704)]
[UnsafeValueType]
[NativeCppClass]

internal struct CUnmanagedBitmap
{
    // Fields
    private long data;
}
