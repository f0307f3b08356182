/*
 * The simplest callback: it takes only the caller's object and returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return StandardCallback(object obj);
}
