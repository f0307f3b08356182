/*
 * Two int codes: DrillHole is 0 and Shaft is 1, so the default value is DrillHole.
 */
namespace AlsaZo
{
    public enum InfoFaceType : int
    {
        DrillHole = 0,
        Shaft = 1,
    }
}
