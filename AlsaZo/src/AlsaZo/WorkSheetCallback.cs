/*
 * A callback that receives a CWSName and the caller's object and returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return WorkSheetCallback(CWSName dta, object obj);
}
