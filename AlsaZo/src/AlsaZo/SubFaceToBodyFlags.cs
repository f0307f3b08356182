/*
 * Uint flags in which None is zero and AttachOwnerTransform is the single bit, 1.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum SubFaceToBodyFlags : uint
    {
        None = 0x0,
        AttachOwnerTransform = 1u,
    }
}
