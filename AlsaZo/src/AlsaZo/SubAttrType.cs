/*
 * Uint type tags 0 to 4: Col, Int, Dbl, Str and GlMat.
 */
namespace AlsaZo
{
    public enum SubAttrType : uint
    {
        Col = 0,
        Int = 1,
        Dbl = 2,
        Str = 3,
        GlMat = 4,
    }
}
