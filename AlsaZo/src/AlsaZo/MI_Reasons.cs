/*
 * Unsigned reason codes 1 to 8; zero is unused, so a default value names no reason.
 */
namespace AlsaZo
{
    public enum MI_Reasons : uint
    {
        MI_CALLBACK = 0x1,
        MI_GETVERSION = 0x2,
        MI_TAKEPARA = 0x3,
        MI_STARTMAIN = 0x4,
        MI_NOTIFICATION = 0x5,
        MI_IMPEXP = 0x6,
        MI_UNLOAD = 0x7,
        MI_GETFLAGS = 0x8,
    }
}
