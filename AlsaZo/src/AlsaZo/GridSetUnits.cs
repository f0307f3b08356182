/*
 * Ushort codes 0 to 6 that select Inch, mm, Feet, cm, Yard, Meter or Factor.
 */
namespace AlsaZo
{
    public enum GridSetUnits : ushort
    {
        Inch = 0,
        mm = 1,
        Feet = 2,
        cm = 3,
        Yard = 4,
        Meter = 5,
        Factor = 6,
    }
}
