/*
 * Opaque 16-byte sequential block mirroring a native class; only its size matters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CDrawInvDataPool
{
    // Fields
    private long data;
}
