/*
 * Helpers that split comma-separated text and join it again for display, either without duplicate
 * items or shortened to a brief preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace VelraLin {
    public static class StrTools {
        public static string UniqueStrings(string str, bool multilines = true) {
            str = str.Replace(", ", ",");
            var parts = str.Split(',').ToList();
            // Duplicates are compared by exact text, so "a" and "A" both remain.
            var uniqueParts = new HashSet<string>(parts).ToList();
            if (multilines) {
                return string.Join("\n", uniqueParts);
            } else {
                return string.Join(", ", uniqueParts);
            }
        }

        public static string ShortIDlist(string str, bool shorten) {
            if (!str.Contains(',')) {
                return str;
            }
            if (!shorten) {
                return str.Replace(", ", "\n");
            }

            str = str.Replace(", ", ",");
            var parts = str.Split(',').ToList();
            // Four or more items keep the first two plus "...": "1, 2, 3, 4" becomes 1, 2 and ...
            // on three lines. Exactly three items are kept whole.
            if (parts.Count > 3) {
                parts.RemoveRange(3, parts.Count - 3);
                parts[2] = "...";
            }
            return string.Join("\n", parts);
        }
    }
}
