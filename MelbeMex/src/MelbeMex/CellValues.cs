/*
 * Two static classes hold strings in process-wide fields; each is one shared slot, null until
 * assigned, and any write replaces the previous value.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;
using System.Windows.Forms;

#endregion - Using Directives - #region

namespace MelbeMex
{
    public static class CellValue1
    {
        public static string Key;

        public static string CurrentKey;

        /// <summary>
        /// For combobox ORDER.NR in tab FORM Filter
        /// </summary>
        public static string OR_ORDER_NR;
    }

    public static class CellValue2
    {
        public static string Value2;
    }

}
