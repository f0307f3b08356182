/*
 * Defines the result codes of the MegaGeo2D operations, with o_k = 1 for success and sparse
 * numbers for each failure case.
 */
namespace AlsaZo.MegaGeo2D
{
    /// <summary>
    /// No member is 0, so default(M2Derrors) is neither success nor a named error. The codes have
    /// gaps, so they cannot serve as array indices or be walked as a continuous range.
    /// </summary>
    public enum M2Derrors
    {
        o_k = 1,
        keine_inneren_tangenten = 13,
        kreisradius_zu_klein = 14,
        kreisradius_zu_gross = 15,
        falsches_kreisvorzeichen = 16,
        keine_inneren_kreise = 17,
        kein_punkt_auf_linie = 18,
        linien_schneiden_in_einem_punkt = 21,
        abstand_fehler = 24,
        punkt_liegt_nicht_auf_dem_kreis = 27,
        tangente_nicht_moeglich = 42,
        punkt_nicht_auf_linie = 43,
        keine_tangenten_moeglich = 47,
        kreisradius_fehlerhaft = 54,
        falsches_linienvorzeichen = 56,
        tangentiale_linien = 57,
        punkte_liegen_zusammen = 63,
        radius_ist_null = 64,
        beide_punkte_auf_kreis = 65,
        punkt_auf_linie = 67,
        punkt_liegt_auf_dem_kreis = 71,
        abst_groesser_als_durchmesser = 107,
        abstand_0 = 108,
        durchmesser_0 = 109,
        punkte_liegen_zusammen_nat = 190,
        punkte_liegen_zusammen_per = 191
    }
}
