/*
 * A callback with a CMegaObj3D, an unsigned 32-bit count and the caller's object.
 */
using System;

namespace AlsaZo
{
    public delegate CB_Return ReadSatCallback(CMegaObj3D ent, UInt32 cnt, object obj);
}
