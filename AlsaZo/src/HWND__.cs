using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native window; used only through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[UnsafeValueType]
[NativeCppClass]
internal struct HWND__
{
    // Fields
    private long data;
}
