using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace MelbeMex
{
    public static partial class ImportAcceptance
    {
        /// <summary>
        /// Reads the first sheet of an old-format .xls delivery note through the OLE DB Excel
        /// provider, with the same columns as ImportXLSX: the first row is the header; column 0
        /// delivery, 2 date, 3 supplier item number, 7 unit, 8 quantity, 10 price, 12 to 14
        /// discounts. Rows with an empty first cell are left out.
        /// </summary>
        private static DataTable ImportXLS(string filePath)
        {
            DataTable dt = GenerateTable();
            DataTable sheet = new DataTable();
            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath +
                                                               ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""))
            {
                conn.Open();
                DataTable sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (sheets == null || sheets.Rows.Count == 0)
                    return dt;
                string sheetName = sheets.Rows[0]["TABLE_NAME"].ToString().Replace("]", "]]");
                using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [" + sheetName + "]", conn))
                {
                    adapter.Fill(sheet);
                }
            }

            foreach (DataRow r in sheet.Rows)
            {
                if (sheet.Columns.Count < 15 || string.IsNullOrEmpty(r[0].ToString()))
                    continue;
                DataRow row = dt.NewRow();
                row["MD_DELIVERY"] = r[0].ToString();
                row["MDL_DATE"] = r[2] is DateTime ? (DateTime)r[2] : GetDate(Number(r[2]));
                row["MDL_MAT_SUPP_NR"] = r[3].ToString();
                row["MDL_MAT_O_UN"] = r[7].ToString();
                row["MDL_QTY"] = Number(r[8]);
                row["MDL_PRICE"] = Number(r[10]);
                row["MDL_DISC1"] = Number(r[12]);
                row["MDL_DISC2"] = Number(r[13]);
                row["MDL_DISC3"] = Number(r[14]);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// A blank cell is 0; text is read with the invariant culture, as in ImportXLSX.
        /// </summary>
        private static double Number(object value)
        {
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString()))
                return 0;
            return value is double ? (double)value : double.Parse(value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
        }
    }
}
