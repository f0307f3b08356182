/*
 * A handler that takes one bool, marshaled to native code as a single byte.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
    public delegate void NF_Dialog([MarshalAs(UnmanagedType.U1)] bool bDisplay);
}
