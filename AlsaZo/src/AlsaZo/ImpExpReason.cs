/*
 * Unsigned reason codes numbered 1 to 10; no member is zero, so default(ImpExpReason) names
 * nothing.
 */
namespace AlsaZo
{
    public enum ImpExpReason : uint
    {
        IE_EXPORT = 0x1,
        IE_IMPORT = 0x2,
        IE_SETUP = 0x3,
        IE_FILTER = 0x4,
        IE_ONSETUP = 0x5,
        IE_TOOLTIP = 0x6,
        IE_INSERT = 0x7,
        IE_CAM = 0x8,
        IE_TTIP = 0x9,
        IE_DRAW = 0xa,
    }
}
