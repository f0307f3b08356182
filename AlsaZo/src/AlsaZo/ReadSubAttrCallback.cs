/*
 * A callback handed one CSubAttr and the caller's object that returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return ReadSubAttrCallback(CSubAttr attr, object objPara);
}
