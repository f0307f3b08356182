/*
 * Lists four languages with fixed values 0 to 3, so Slovenski is the default.
 */
namespace VelraLin.LanguageSupport
{
    public enum Languages
    {
        Slovenski = 0,
        Hrvatski = 1,
        Deutsch = 2,
        English = 3
    }
}
