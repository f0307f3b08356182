using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native 3D body.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[UnsafeValueType]
[NativeCppClass]
internal struct _Obj3D
{
    // Fields
    private long data;
}
