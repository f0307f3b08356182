/*
 * Result codes 0 to 9 for list operations; NoError is 0, so default(LG_ErrorCode) means success.
 */
using System;

namespace AlsaZo
{
    public enum LG_ErrorCode : uint
    {
        NoError = 0x0,
        InvalidList = 0x1,
        InvalidItem = 0x2,
        DataNeeded = 0x3,
        NumTwice = 0x4,
        Memory = 0x5,
        Recursive = 0x6,
        MaxLevel = 0x7,
        OpCode = 0x8,
        RootNext = 0x9,
    }
}
