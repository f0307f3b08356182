/*
 * A per-segment callback that receives a CHid2DSeg and the caller's object and returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return HiddenLine2DSegCallback(CHid2DSeg seg, object obj);
}
