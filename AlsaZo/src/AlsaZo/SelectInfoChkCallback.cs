/*
 * The same shape as SelectInfoCallback, but the callback is handed a CSelectInfoChk instead.
 */
namespace AlsaZo
{
    public delegate CB_Return SelectInfoChkCallback(CSelectInfoChk info, object objPara);
}
