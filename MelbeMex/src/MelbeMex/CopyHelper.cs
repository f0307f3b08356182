/*
 * Static helpers that check whether marked rows on two grids pair up, and that parse a date with a
 * fallback.
 */
using System;
using System.Windows.Forms;

namespace MelbeMex {
    public static class CopyHelper {
        /// <summary>
        /// Glede na vrednosti dgv2.Transfer in dgv2.Transfer2 lahko omejimo sezname
        /// elementov, ki jih zelimo med seboj prenesti.
        /// </summary>
        public static bool CountTransferFields(VellavikGridView dgv, VellavikGridView dgv2) {
            int transfer = 0;
            int transfer2 = 0;

            foreach (DataGridViewRow row in dgv.Rows) {
                if (row.Cells["Transfer"].Value != null && Convert.ToBoolean(row.Cells["Transfer"].Value.ToString()))
                    transfer++;
            }

            foreach (DataGridViewRow row2 in dgv2.Rows) {
                if (row2.Cells["Transfer2"].Value != null && Convert.ToBoolean(row2.Cells["Transfer2"].Value.ToString()))
                    transfer2++;
            }

            // Returns true only when both grids have marked rows and the counts match. For
            // example, 3 and 3 give true, while 2 and 3, or 0 and 0, give false.
            if (transfer == 0 || transfer2 == 0)
                return false;
            else if (transfer == transfer2)
                return true;
            else
                return false;
        }

        public static DateTime StrToDate(string val) {
            try {
                return DateTime.Parse(val);
            } catch {
                // Any failure, including null input, yields DateTime.MinValue.
                return DateTime.MinValue;
            }
        }
    }
}
