/*
 * Six values 0 to 5; an unset field holds None.
 */
namespace MelbeMex
{
    public enum LookupTypesMatPoslovanje
    {
        None = 0,
        Prevzemnica = 1,
        Rezervacija = 2,
        Razknjizba = 3,
        Temeljnica = 4,
        ZacetnoStanje = 5
    }
}
