/*
 * Byte codes 0 to 3 for years, months, weeks and days.
 */
namespace AlsaZo
{
    public enum LoginUnits : byte
    {
        Years = 0x0,
        Months = 0x1,
        Weeks = 0x2,
        Days = 0x3,
    }
}
