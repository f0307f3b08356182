/*
 * Unsigned action codes, 1 to 5 in sequence, then 0x20, 0x21 and 0x80; the alias none is 0 and
 * equals no other member.
 */
namespace AlsaZo
{
    public enum SelInfoActions : uint
    {
        SELINF_Move = 0x1,
        SELINF_LDown = 0x2,
        SELINF_Draw = 0x3,
        SELINF_Flags = 0x4,
        SELINF_Mcur = 0x5,
        SELINF_Check = 0x20,
        SELINF_Reset = 0x21,
        SELINF_OptionSelected = 0x80,

        // Other names the callers use
        none = 0, checking = SELINF_Move, select = SELINF_LDown, checkable = SELINF_Check,
    }
}
