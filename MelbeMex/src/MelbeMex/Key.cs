/*
 * One process-wide static string, null until some code assigns it.
 */
namespace MelbeMex
{
    public static class Key
    {
        public static string sKey = null;
    }
}
