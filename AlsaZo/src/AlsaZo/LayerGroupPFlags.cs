/*
 * Byte flags with one bit each for the parent, child, previous and next links.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum LayerGroupPFlags : byte
    {
        LGPF_Parent = 0x1,
        LGPF_Child = 0x2,
        LGPF_Prev = 0x4,
        LGPF_Next = 0x8,
    }
}
