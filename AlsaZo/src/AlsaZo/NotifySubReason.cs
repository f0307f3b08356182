/*
 * Int sub-codes 1 to 4; zero is not named, so the default value matches no member.
 */
namespace AlsaZo
{
    public enum NotifySubReason : int
    {
        SNF_DelEnt = 1,
        SNF_MovEnt = 2,
        SNF_AttrEnt = 3,
        SNF_StretchEnt = 4,
    }
}
