using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Rows copied from a grid to the clipboard (a header line of column names, then one
    /// tab-separated line a row; "EmptyField" stands for an empty value).
    /// </summary>
    public static class GridClipboard
    {
        /// <summary>
        /// Adds the clipboard rows to the table, with keyColumn set to key; columns the table does
        /// not have are skipped. Returns the number of rows added.
        /// </summary>
        public static int PasteRows(DataTable table, string keyColumn, string key)
        {
            string[] lines = Clipboard.GetText().Replace("\r", "").Split('\n');
            if (lines.Length < 2) return 0;
            string[] columns = lines[0].Split('\t');
            int added = 0;
            foreach (string line in lines.Skip(1).Where(l => !string.IsNullOrEmpty(l)))
            {
                string[] values = line.Split('\t');
                DataRow newRow = table.NewRow();
                for (int i = 0; i < columns.Length && i < values.Length; i++)
                {
                    if (string.IsNullOrEmpty(columns[i]) || !table.Columns.Contains(columns[i])) continue;
                    newRow[columns[i]] = values[i] == "EmptyField" || values[i] == string.Empty ? DBNull.Value : values[i];
                }
                newRow[keyColumn] = key;
                table.Rows.Add(newRow);
                added++;
            }
            return added;
        }
    }
}
