using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native entity data block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[UnsafeValueType]
[NativeCppClass]
internal struct _en_data
{
    // Fields
    private long data;
}
