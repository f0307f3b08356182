/*
 * Interface languages, with fixed integers, that Messages switches on for text.
 */
namespace WebUpdate
{
    public enum Languages
    {
        Slovenski = 0,
        Hrvatski = 1,
        Deutsch = 2,
        English = 3
    }
}
