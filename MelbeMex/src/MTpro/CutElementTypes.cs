/*
 * Three modes 0 to 2; an unset field holds Select3P.
 */
namespace MTpro
{
    public enum CutElementTypes
    {
        Select3P = 0,

        Select2edges = 1,

        SelectRay = 2
    }
}
