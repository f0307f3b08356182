/*
 * A callback variant handed a CSelectInfoPt with the caller's parameter object.
 */
namespace AlsaZo
{
    public delegate CB_Return SelectInfoPtCallback(CSelectInfoPt info, object objPara);
}
