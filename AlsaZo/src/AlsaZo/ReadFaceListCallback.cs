/*
 * A per-item callback that gets a CFaceObjSub and the caller's object and returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return ReadFaceListCallback(CFaceObjSub ent, object objPara);
}
