/*
 * A callback that receives a 64-bit unsigned value and the caller's object and returns CB_Return.
 */
using System;

namespace AlsaZo
{
    public delegate CB_Return ReadFeatureListCallback(UInt64 hFaceList, object objPara);
}
