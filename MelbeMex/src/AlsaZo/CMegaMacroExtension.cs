/*
 * Removes a trailing numeric suffix from a macro name and applies the renamed macro.
 */
using System;
using System.Linq;
using ElvoRix.Locator;
using VelraLin;

namespace AlsaZo
{
    public static class CMegaMacroExtension
    {
        #region Macro name fixer
        public static void CheckAndCorrectMacroName(this CMegaMacro mac)
        {
            string[] parts = mac.name.Split('_');

            // Check if last part of name is an integer
            if (parts.Length > 1)
            {
                string lastPart = parts[parts.Length - 1];
                int suffixNumber = VelraLin.MtConvert.StrToInt(lastPart);

                // Only a last part read as a number above zero is removed. For example, "A_B_3"
                // becomes "A_B", while "A_0" stays as it is.
                if (suffixNumber > 0)
                {
                    mac.name = string.Join("_", parts, 0, parts.Length - 1);
                    mac.ExChangeEntity();
                }
            }
        }
        #endregion




    }
}
