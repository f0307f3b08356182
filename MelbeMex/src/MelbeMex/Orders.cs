/*
 * Process-wide static fields that start as three null strings and one zero integer.
 */
namespace MelbeMex
{
    public static class Orders
    {
        public static string Year = null;

        public static string TabName2 = null;
        public static string TabName3 = null;

        public static int iTabName3 = 0;
    }
}
