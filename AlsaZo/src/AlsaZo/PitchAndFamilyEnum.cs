/*
 * Byte family codes that step by 0x10, from 0 (GT_FFDontCare) to 0x50.
 */
namespace AlsaZo
{
    public enum PitchAndFamilyEnum : byte
    {
        GT_FFDontCare = 0x0,
        GT_Roman = 0x10,
        GT_Swiss = 0x20,
        GT_Modern = 0x30,
        GT_Script = 0x40,
        GT_Decorative = 0x50,
    }
}
