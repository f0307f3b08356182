/*
 * A callback that receives a name and value string pair plus the caller's object.
 */
namespace AlsaZo
{
    public delegate CB_Return ReadStrAttrCallback(string strName, string strValue, object objPara);
}
