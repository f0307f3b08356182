/*
 * NONE is 6, not 0, so an unset field holds XP.
 */
namespace MTpro
{
    internal enum TranslationAxis
    {
        XP = 0,

        XN = 1,

        YP = 2,

        YN = 3,

        ZP = 4,

        ZN = 5,

        NONE = 6
    }
}
