/*
 * A callback that gets a CMegaTextBase, a CPolyPt array and the caller's object.
 */
namespace AlsaZo
{
    public delegate CB_Return TextOutlineCallback(CMegaTextBase txt, CPolyPt[] ppt, object objPara);
}
