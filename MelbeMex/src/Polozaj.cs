/// <summary>
/// Position codes whose meanings are given by the comments next to them; the codes without comments
/// are used as they stand.
/// </summary>
public enum Polozaj
{
    GR, // Stoječec
    G2, // Stoječec na drugi strani (Event handling)
    OV, // Okovje vertikalno
    OH, // Okovje horizontalno
    LV, // Letev vertikalno
    LH, // Letev horizontalno
    OV2,
    OH2,
    KV,
    KH,
    KL,
    KR,
    SO,
    PM,
    OM,
    ND
}
