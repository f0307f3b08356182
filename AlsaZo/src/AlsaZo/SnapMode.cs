/*
 * Unsigned snap codes with gaps (0, 2 to 6, 8, 0x14, 0x18); aliases such as None and Annunciator
 * both equal SNP_Nix, which is zero, and Elastic equals SNP_Frei.
 */
namespace AlsaZo
{
    public enum SnapMode : uint
    {
        SNP_Nix = 0x0,
        SNP_Frei = 0x2,
        SNP_Rast = 0x3,
        SNP_Pkte = 0x4,
        SNP_Mid = 0x5,
        SNP_End = 0x6,
        SNP_OnElm = 0x8,
        SNP_Supr = 0x14,
        SNP_Swp3 = 0x18,

        // Other names the callers use
        None = SNP_Nix, Annunciator = SNP_Nix,
        Elastic = SNP_Frei, LOCAL = SNP_Frei,
        Node = SNP_Pkte, snapPOINT = SNP_Pkte,
        snapENDpoint = SNP_End, snapPLINVTX = SNP_End,
    }
}
