/*
 * Flag bits that choose layers (1), groups (2), or both combined (3).
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum LG_ListType : int
    {
        Layers = 0x1,
        Groups = 0x2,
    }
}
