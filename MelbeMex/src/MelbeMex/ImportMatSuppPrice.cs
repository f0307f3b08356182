/*
 * Loads a supplier price list from an .xls/.xlsx or semicolon-separated .csv file into a
 * DataTable. Results are cached per supplier key in a static dictionary, so later calls with the
 * same key reuse a non-empty table. For Excel, sheet headers that appear as SuppField in the
 * supplier link table get the data type of the linked MATSUPP field. All other columns stay
 * untyped. Header and data rows are read from the first worksheet only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Excel;
using VelraLin;
using Microsoft.VisualBasic.FileIO;

namespace MelbeMex
{
    public static class ImportMatSuppPrice
    {

        /// <summary>
        /// Cache shared by all callers for the process lifetime, keyed by supplier key. An entry is
        /// replaced on every fresh read, and the stored table may be null.
        /// </summary>
        public static Dictionary<string, DataTable> storeDataPriceSupp = new Dictionary<string, DataTable>();
        /// <summary>
        /// Without a suppKey the file is always read and nothing is cached. On an unsupported
        /// extension or a caught error, the result is null.
        /// </summary>
        public static DataTable ImportPrice(string filePath, string suppLinks, string suppKey = "")
        {
            DataTable dataTableSuppLinks = SuppLinksTable.GenerateSuppLinksTable(suppLinks);
            TableSchema tableSchemaMATSUPP = new TableSchema("MATSUPP", "");
            DataTable dataTable = null;
            try
            {

                if (!string.IsNullOrEmpty(suppKey) && storeDataPriceSupp.TryGetValue(suppKey, out dataTable))
                {
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // The row filter is cleared on the cached view, so a filter set by an
                        // earlier caller does not hide rows.
                        dataTable.DefaultView.RowFilter = null;
                        return dataTable;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                // The extension is compared after trimming and lower-casing, so ".XLSX" is
                // accepted.
                if (Path.GetExtension(filePath.Trim().ToLower()) == ".xls" || Path.GetExtension(filePath.Trim().ToLower()) == ".xlsx")
                {
                    dataTable = ReadExcel(filePath, dataTableSuppLinks, tableSchemaMATSUPP);
                }
                else if (Path.GetExtension(filePath.Trim().ToLower()) == ".csv")
                {
                    dataTable = ReadCsv(filePath);
                }
                else { MessageBoxes.ShowInfo("Not supported!"); }

                if (!string.IsNullOrEmpty(suppKey))
                {
                    // Remove then Add overwrites any earlier entry, including a null result from
                    // an unsupported file.
                    storeDataPriceSupp.Remove(suppKey);
                    storeDataPriceSupp.Add(suppKey, dataTable);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }



            return dataTable;
        }

        /// <summary>
        /// The first line gives the column names and every later line becomes a row. Any exception
        /// while reading is shown and turns the result into null.
        /// </summary>
        private static DataTable ReadCsv(string filePath)
        {
            DataTable table = new DataTable();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(filePath))
                {
                    // set some properties
                    csvReader.SetDelimiters(new string[] { ";" });
                    // With quoted fields enabled, a semicolon inside double quotes stays part of
                    // the value.
                    csvReader.HasFieldsEnclosedInQuotes = true;

                    // add DataColumns to the DataTable.
                    string[] colFields = csvReader.ReadFields();
                    foreach (string column in colFields)
                    {
                        DataColumn datacolumn = new DataColumn(column);
                        datacolumn.AllowDBNull = true;
                        table.Columns.Add(datacolumn);
                    }

                    while (!csvReader.EndOfData)
                    {
                        string[] fieldData = csvReader.ReadFields();
                        //Making empty value as null
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            if (string.IsNullOrEmpty(fieldData[i]))
                            {
                                // Empty fields are stored as DBNull, since the columns allow
                                // nulls.
                                fieldData[i] = null;
                            }
                        }
                        table.Rows.Add(fieldData);
                    }
                }



            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                table = null;
            }
            return table;
        }
        /// <summary>
        /// Columns come from the header row and are typed through the supplier links and the
        /// MATSUPP schema. Data rows are filled by cell position, and the first row is skipped as
        /// the header.
        /// </summary>
        public static DataTable ReadExcel(string fullPath, DataTable dtSuppLinks, TableSchema tableSchema)
        {

            DataTable dataTable = new DataTable();
            IEnumerable<Excel.worksheet> _worksheet = Excel.Workbook.Worksheets(@fullPath);
            if (_worksheet == null)
                return dataTable;
            Excel.worksheet sheetNo1 = _worksheet.ElementAt(0);




            DataTable dataTableHeader = ReadHeader(sheetNo1);

            foreach (DataRow item in dataTableHeader.Rows)
            {
                DataColumn dc = new DataColumn(item[0].ToString());
                dc.AllowDBNull = true;
                // The second column of the matching link row names the MATSUPP field. Its
                // SimpleType name is prefixed with "System.", so Decimal gives System.Decimal.
                DataRow[] dr = dtSuppLinks.Select("SuppField = " + item[0].ToString().Quoted());
                if (dr.Length > 0)
                {
                    string datatypename = (tableSchema[dr[0].ItemArray[1].ToString()].SimpleType).ToString();
                    dc.DataType = Type.GetType("System." + datatypename);
                    dataTable.Columns.Add(dc);
                }

                else
                {
                    dataTable.Columns.Add(dc);

                }
            }
            int rowcount = 0;
            foreach (Excel.Row row in sheetNo1.Rows)
            {
                if (rowcount >= 1)//Če prva vrstica vsebuje imena polj, je preskočena
                {

                    if (row == null || row.Cells == null || row.Cells.Count() < 1)
                    {
                        continue;
                    }
                    DataRow rowData = dataTable.NewRow();


                    for (int i = 0; i < row.Cells.Count(); i++)
                    {
                        if (row.Cells[i] == null) continue;
                        // "s" is the xlsx shared-string cell type, and its text is stored as is.
                        // Any other cell has "." replaced by "," before MtConvert.StrToFloatCC, so
                        // "12.5" is passed as "12,5".
                        if (row.Cells[i].tType == "s")
                        {
                            rowData[i] = row.Cells[i].Text;
                        }
                        else
                        {
                            rowData[i] = MtConvert.StrToFloatCC(row.Cells[i].Value.Replace(".", ","));
                        }
                    }
                    dataTable.Rows.Add(rowData);

                }

                rowcount++;
            }
            return dataTable;
        }


        /// <summary>
        /// Returns one row per non-null header cell in a single "header" column, taken from the
        /// first sheet row that has cells.
        /// </summary>
        private static DataTable ReadHeader(Excel.worksheet sheet)
        {

            DataTable dataTableCustom = new DataTable();
            dataTableCustom.Columns.Add("header", typeof(string));
            int a = 0;
            foreach (Excel.Row row in sheet.Rows)
            {
                if (a == 1)
                {
                    break;
                }
                if (row != null && row.Cells != null && row.Cells.Count() >= 1)
                {

                    for (int i = 0; i < row.Cells.Count(); i++)
                    {
                        if (row.Cells[i] != null)
                        {
                            dataTableCustom.Rows.Add(row.Cells[i].Text);
                        }
                    }
                    a++;
                }

            }

            return dataTableCustom;
        }
    }


}
