namespace MelbeMex
{
    /// <summary>
    /// Element coordinate systems (the Ks parameter), named after the corner that holds the
    /// origin. levo_zgoraj is Ks 1 (L along X, W along -Y: left, top in plan); desno_spodaj is
    /// Ks 3, whose thickness runs along -X from the right face; levo_spodaj_ZX is Ks 4, the
    /// back panel in the ZX plane with W along X.
    /// </summary>
    public enum KoordinatniSistemi
    {
        levo_zgoraj = 1,
        desno_spodaj = 3,
        levo_spodaj_ZX = 4
    }
}
