using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0419, CS1587, CS1573

// Symbol Blinking
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct BlinkPara_t
{
    // Fields
    private long data;
}
