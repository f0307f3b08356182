/*
 * Opaque 136-byte native-class block; the entities' MakeMegaCadData hooks return pointers of this
 * type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 136)]
[UnsafeValueType]
internal struct CMegaUnmanaged
{
    // Fields
    private long data;
}
