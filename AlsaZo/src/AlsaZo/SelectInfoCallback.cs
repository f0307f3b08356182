/*
 * A callback that receives a CSelectInfo and the caller's object and answers with CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return SelectInfoCallback(CSelectInfo info, object objPara);
}
