/*
 * Undefined is -1, so an unset field holds Front (0), not Undefined.
 */
namespace MTpro.PovRay
{
    internal enum EdgeClassification
    {
        Undefined = -1,

        Front = 0,

        Back = 1,

        Left = 2,

        Right = 3,

        Main = 4,

        Top = 5,

        Bottom = 6
    }
}
