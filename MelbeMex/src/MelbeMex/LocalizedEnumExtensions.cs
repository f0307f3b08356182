/*
 * Turns values into display texts by looking up the resource key value + ".Description", with the
 * value's own text as the fallback.
 */
using System.Collections;
using System.Collections.Generic;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
   public static class LocalizedEnumExtensions
   {
      /// <summary>
      /// Lazily yields one text per item as the result is enumerated.
      /// </summary>
      public static IEnumerable<string> GetLocalizedNames(this IEnumerable enumValues)
      {
         foreach (var o in enumValues)
         {
            yield return LangSupp.Data.LoadString(o.ToString() + ".Description", o.ToString());
         }
      }
      public static string GetDescription(this string value)
      {
         // Null gives an empty string rather than a lookup.
         if (value == null) return "";
         return LangSupp.Data.LoadString(value.ToString() + ".Description", value.ToString());
      }
   }
}
