/*
 * Implicit short codes 0 to 3; inserting a member renumbers every member after it.
 */
namespace AlsaZo
{
    public enum MegaCmdReturn : short
    {
        OK,
        Unknown,
        Excluded,
        Locked,
    }
}
