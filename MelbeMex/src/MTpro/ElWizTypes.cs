/*
 * Eleven members numbered 0 to 10 in declaration order; an unset value is NOTRANJOST.
 */
namespace MTpro
{
    public enum ElWizTypes
    {
        NOTRANJOST = 0,
        ZUN_FRONTA = 1,
        NOT_FRONTA = 2,
        VM_FRONTA = 3,
        PREDAL = 4,
        NOT_PREDAL = 5,
        VER_PREGRADE = 6,
        HOR_PREGRADE = 7,
        PODNOZJE = 8,
        PLOSCE = 9,
        PODVOJITEV = 10
    }
}
