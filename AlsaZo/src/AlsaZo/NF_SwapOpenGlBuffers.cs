/*
 * A void handler with one bool flag, passed to native code as one byte.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
    public delegate void NF_SwapOpenGlBuffers([MarshalAs(UnmanagedType.U1)] bool bReflection);
}
