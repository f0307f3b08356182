/*
 * Reads the first worksheet of a spreadsheet of delivery lines into a DataTable with ten fixed,
 * typed columns, then cleans the rows up. Import sends .xls files to ImportXLS and every other
 * extension to ImportXLSX, which builds rows from fixed cell positions. Import then maps two unit
 * codes, deletes rows that have no supplier material number, and numbers the remaining rows from
 * zero in the ID column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using Excel;

namespace MelbeMex


{
    public static partial class ImportAcceptance
    {
        [DllImport("user32.dll")]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);


        public static DataTable Import(string filePath)
        {
            // If the import throws, the error is shown and dt stays this column-less table, so the
            // loops below find no rows and an empty table is returned.
            DataTable dt = new DataTable();
            using (var diag = new FormProgress())
            {
                try
                {
                    // The path is trimmed and lower-cased first, so " Data.XLS " still counts as
                    // ".xls".
                    if (System.IO.Path.GetExtension(filePath.Trim().ToLower()) == ".xls")
                        dt = ImportXLS(filePath);
                    else
                        dt = ImportXLSX(filePath);

                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
           
            // Rows must be committed before the loop: Delete on an Added row removes it from Rows
            // at once and would break the foreach, while an Unchanged row is only marked Deleted.
            dt.AcceptChanges();
            foreach (DataRow r in dt.Rows)
            {
                // Unit codes are matched exactly and case-sensitively, so "cent" or "m" are left
                // as they are.
                if (r["MDL_MAT_O_UN"].ToString() == "CENT")
                    r["MDL_MAT_O_UN"] = "CNT";

                if (r["MDL_MAT_O_UN"].ToString() == "M")
                    r["MDL_MAT_O_UN"] = "M1";

                // A DBNull cell also gives an empty string, so rows that ImportXLSX left blank are
                // dropped here too.
                if (string.IsNullOrEmpty(r["MDL_MAT_SUPP_NR"].ToString()) || r["MDL_MAT_SUPP_NR"].ToString() == "-")
                    r.Delete();
            }


            // This commit removes the rows marked Deleted, so IDs run 0..n-1 over the survivors
            // only; with three rows and the middle one deleted, the IDs are 0 and 1.
            dt.AcceptChanges();
            int z = 0;
            foreach (DataRow r in dt.Rows)
            {
                r["ID"] = z;
                z++;
            }

            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// Treats the first sheet row as a header and maps every other row by fixed cell index.
        /// </summary>
        private static DataTable ImportXLSX(string filePath)
        {
            DataTable dt = GenerateTable();
            try
            {
                IEnumerable<Excel.worksheet> worksheets = Excel.Workbook.Worksheets(filePath);
                
                if (worksheets == null)
                    return dt;


                // With no worksheets, ElementAt throws ArgumentOutOfRangeException, which the
                // catch below reports before returning the empty table.
                var firstSheet = worksheets.ElementAt(0);

                int a = 0;
                foreach (Excel.Row r in firstSheet.Rows)
                {
                    if (r.Cells[0] != null)
                        if (!string.IsNullOrEmpty(r.Cells[0].Text.ToString()))
                            a++;
                }

                int x = 0;
                DataRow row1;
                foreach (Excel.Row row2007XLSX in firstSheet.Rows)
                {
                    row1 = null;
                    // x is the row counter, so x >= 1 skips only the first, header row.
                    if (x >= 1)
                    {
                        if (row2007XLSX == null || row2007XLSX.Cells == null || Enumerable.Count(row2007XLSX.Cells) < 1)
                            continue;

                        row1 = dt.NewRow();
                        for (int cell = 0; cell < Enumerable.Count(row2007XLSX.Cells); cell++)
                        {
                            // The first null cell ends the scan of this row.
                            if (row2007XLSX.Cells[cell] == null)
                                break;

                            // When the first cell is empty, row1 stays blank but is still added
                            // below, and Import later deletes it because its supplier number is
                            // empty.
                            if (row2007XLSX.Cells[0] != null)
                                if (!string.IsNullOrEmpty(row2007XLSX.Cells[0].Text.ToString()))
                                {
                                    row1["MD_DELIVERY"] = row2007XLSX.Cells[0].Text;

                                    row1["MDL_DATE"] = GetDate(Convert.ToDouble(row2007XLSX.Cells[2].Text));
                                    row1["MDL_MAT_SUPP_NR"] = Convert.ToString(row2007XLSX.Cells[3].Text);
                                    row1["MDL_MAT_O_UN"] = Convert.ToString(row2007XLSX.Cells[7].Text);

                                    // An empty cell becomes 0. Invariant parsing reads "1.5" as
                                    // one and a half in any locale, and the Decimal column
                                    // converts the double on assignment.
                                    if (string.IsNullOrEmpty(row2007XLSX.Cells[8].Text.ToString()))
                                        row1["MDL_QTY"] = 0;
                                    else
                                        row1["MDL_QTY"] = double.Parse(row2007XLSX.Cells[8].Text, CultureInfo.InvariantCulture.NumberFormat);

                                    if (string.IsNullOrEmpty(row2007XLSX.Cells[10].Text.ToString()))
                                        row1["MDL_PRICE"] = 0;
                                    else
                                        row1["MDL_PRICE"] = double.Parse(row2007XLSX.Cells[10].Text, CultureInfo.InvariantCulture.NumberFormat);


                                    if (string.IsNullOrEmpty(row2007XLSX.Cells[12].Text.ToString()))
                                        row1["MDL_DISC1"] = 0;
                                    else
                                        row1["MDL_DISC1"] = double.Parse(row2007XLSX.Cells[12].Text, CultureInfo.InvariantCulture.NumberFormat);

                                    if (string.IsNullOrEmpty(row2007XLSX.Cells[13].Text.ToString()))
                                        row1["MDL_DISC2"] = 0;
                                    else
                                        row1["MDL_DISC2"] = double.Parse(row2007XLSX.Cells[13].Text, CultureInfo.InvariantCulture.NumberFormat);

                                    if (string.IsNullOrEmpty(row2007XLSX.Cells[14].Text.ToString()))
                                        row1["MDL_DISC3"] = 0;
                                    else
                                        row1["MDL_DISC3"] = double.Parse(row2007XLSX.Cells[14].Text, CultureInfo.InvariantCulture.NumberFormat);
                                }
                        }
                    }

                    x++;

                    if (row1 != null)
                        dt.Rows.Add(row1);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return dt;
            }

            return dt;
        }

        /// <summary>
        /// Only 'Z' wraps around; every other character, 'z' included, moves one code point up.
        /// </summary>
        private static char IncrementCharacter(char input)
        {
            return input == 'Z' ? // If uppercase Z
                       'A' : // Then replace with A
                       (char)(input + 1); // Otherwise convert to next character in the alphabet
        }

        /// <summary>
        /// Column order does not follow the sheet's cell order, and ID is left empty for Import to
        /// fill.
        /// </summary>
        private static DataTable GenerateTable()
        {
            return new DataTable
            {
                Columns =
                {
                    {
                        "MD_DELIVERY",          System.Type.GetType("System.String")
                    },
                    {
                        "MDL_DATE",             System.Type.GetType("System.DateTime")
                    },
                    {
                        "MDL_MAT_SUPP_NR",      System.Type.GetType("System.String")
                    },
                    {
                        "MDL_QTY",              System.Type.GetType("System.Decimal")
                    },
                    {
                        "MDL_PRICE",            System.Type.GetType("System.Decimal")
                    },
                    {
                        "MDL_DISC1",            System.Type.GetType("System.Decimal")
                    },
                    {
                        "MDL_DISC2",            System.Type.GetType("System.Decimal")
                    },
                    {
                        "MDL_DISC3",            System.Type.GetType("System.Decimal")
                    },
                    {
                        "MDL_MAT_O_UN",         System.Type.GetType("System.String")
                    },
                    {
                        "ID",                   System.Type.GetType("System.Int32")
                    }
                }
            };
        }

        /// <summary>
        /// A null value, or a string TryParse rejects, leaves DateTime.MinValue. A double is read
        /// as an OLE Automation serial, whose fraction is the time of day, so 1.5 is noon of day
        /// one. Any type other than double or string fails at the string cast.
        /// </summary>
        private static DateTime GetDate(object value)
        {
            DateTime dt;
            dt = new DateTime();
            if (value != null)
            {
                if (value is double)
                    dt = DateTime.FromOADate((double)value);
                else
                    DateTime.TryParse((string)value, out dt);
            }
            return dt;
        }
    }
}
