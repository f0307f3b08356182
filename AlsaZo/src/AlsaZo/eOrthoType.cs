/*
 * Int modes: AsIs is 0 (the default), Orthogonal is 1 and Rigid is 2.
 */
namespace AlsaZo
{
    public enum eOrthoType : int
    {
        AsIs = 0,
        Orthogonal = 1,
        Rigid = 2,
    }
}
