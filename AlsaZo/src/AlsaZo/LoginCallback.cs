/*
 * A callback that receives a CLoginInfo and the caller's parameter object and returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return LoginCallback(CLoginInfo info, object objPara);
}
