using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native 4x4 matrix: 16 doubles, row by row.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 128)]
[UnsafeValueType]
[NativeCppClass]
internal struct _mat44
{
    // Fields
    private long data;
}
