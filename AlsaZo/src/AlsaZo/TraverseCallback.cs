/*
 * A callback handed a CTrvObjSub and the caller's object that returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return TraverseCallback(CTrvObjSub data, object objPara);
}
