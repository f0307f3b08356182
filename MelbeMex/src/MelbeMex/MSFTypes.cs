/*
 * Twenty-five consecutive values run from Kolekcija 1 to Opomba1 25 with no zero member, so an
 * unset field holds 0, which matches no name and fails Enum.IsDefined.
 */
namespace MelbeMex
{
    public enum MsfTypes
    {
        Kolekcija = 1,
        Les = 2,
        Tip = 3,
        Odpiranje = 4,
        Norma = 5,
        Sirina = 6,
        Visina = 7,
        DebelinaGlobina = 8,
        Model = 9,
        Krtaceno = 10,
        Luzenje = 11,
        Povrsinska = 12,
        Letve = 13,
        Rezkanje = 14,
        ZunProfil = 15,
        KljucavPrijemnik = 16,
        KljucavPrijemnikPoz = 17,
        Nasadila = 18,
        RazporeditevNasadila = 19,
        Steklo = 20,
        Samozapiralo = 21,
        TalnoZapiraloTesnilo = 22,
        KriziObNadsvetlobe = 23,
        Profil = 24,
        Opomba1 = 25
    }
}
