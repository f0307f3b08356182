/*
 * An entry signature that takes an MI_Reasons code and a raw pointer and returns a short.
 */
using System;

namespace AlsaZo
{
    public delegate short MegaCAD_Entry_Delegate(MI_Reasons fCode, IntPtr para);
}
