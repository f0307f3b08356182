/*
 * Imports the first worksheet of an Excel file into the Firebird table named after the file, row
 * by row, after the user picks a mode: insert or update all rows, insert only new rows, or update
 * only existing rows. The sheet's header row is matched against the table schema to build one
 * INSERT statement, one UPDATE statement and a key WHERE clause. The matched columns keep table
 * order, while each value is fetched from the sheet by header position. Each data row becomes one
 * parameter collection. CheckRecord runs that collection's key values against the table to decide
 * whether the row is inserted, updated or skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class ImportExcel
    {

        /// <summary>
        /// Runs the whole import on the UI thread, with a progress form and message boxes. The
        /// early returns for a missing column or key set execute and colName, and the finally block
        /// turns those into the abort message.
        /// </summary>
        public void ImpportFileFromExcel(string fileName)
        {
            bool execute = false;
            string colName = string.Empty;
            string table = string.Empty;
            string fieldsKey = string.Empty;
            string sqlStringInsert = string.Empty;
            string sqlStringUpdate = string.Empty;
            List<string> Column = new List<string>();
            List<string> Column2 = new List<string>();
            // Log path under the application folder. It is deleted at the start and opened in
            // Notepad at the end if it exists, so a file left from an earlier run is not shown.
            string logFile = Path.Combine(Global.Params.AppPath, "MegaTISCHLER.Material.log.txt");
            using (FormProgress fp = new FormProgress())
            {
                bool canceled = false;
                File.Delete(@logFile);
                try
                {

                    // The table name is the upper-cased file name without extension, so
                    // "matsupp.xlsx" targets MATSUPP.
                    table = Path.GetFileNameWithoutExtension(fileName).ToUpper().Trim();
                    // Only prefixes are built here. The key clause, column list and SET list are
                    // appended once the header has been matched.
                    string sqlSelect = "SELECT * FROM " + table + " WHERE ";
                    string sqlStringExecuteInsert = "INSERT INTO " + table;
                    string sqlStringExecuteUpdate = "UPDATE " + table + " SET ";
                    // Holds sheet header ordinals, not table positions, of the columns whose
                    // values are converted from Excel serial dates.
                    List<int> ColumnDate = new List<int>();


                    IEnumerable<Excel.worksheet> _worksheet = Excel.Workbook.Worksheets(@fileName);
                    if (_worksheet == null)
                        return;
                    // Only the first worksheet is read. Any other sheets are ignored.
                    Excel.worksheet sheetNo1 = _worksheet.ElementAt(0);



                    // CheckTable returns false both for an unknown name and on a database error,
                    // so either case stops the import here.
                    if (!CheckTable(table))
                    {
                        string Msg = LangSupp.Data.LoadString("Msg.TableNotExist", @"Tabela {0} ne obstaja. Uvoz je prekinjen!");
                        string message = string.Format(Msg, table);
                        MessageBoxes.ShowInfo(message);
                        return;
                    }


                    // A DataTable whose column names are the header texts. It serves only as a
                    // name-to-ordinal lookup, and DataColumnCollection lookups ignore case.
                    DataTable dataTableHeaderCustom = ReadHeader(sheetNo1);


                    // One schema row per table column, read with a schema-only query, so no data
                    // is fetched.
                    DataTable dataTableShema = GetShemaTable(table);

                    //custom
                    DataRow dr;
                    // For MATSUPP the ID column is excluded from the key and three business
                    // columns form it instead, so sheet rows match existing records without
                    // carrying the ID.
                    if (table == "MATSUPP")
                    {
                        dr = dataTableShema.Select("ColumnName='MS_ID'").FirstOrDefault();
                        dr["IsKey"] = false;

                        dr = dataTableShema.Select("ColumnName='MS_MAT_KEY'").FirstOrDefault();
                        dr["IsKey"] = true;

                        dr = dataTableShema.Select("ColumnName='MS_SUPP_KEY'").FirstOrDefault();
                        dr["IsKey"] = true;

                        dr = dataTableShema.Select("ColumnName='MS_SUPP_NR'").FirstOrDefault();
                        dr["IsKey"] = true;
                    }

                    // Same override for MATCONTI: the index column is dropped from the key and the
                    // material columns are used to match rows.
                    if (table == "MATCONTI")
                    {

                        dr = dataTableShema.Select("ColumnName='MC_IDX'").FirstOrDefault();
                        dr["IsKey"] = false;

                        dr = dataTableShema.Select("ColumnName='MC_MAT_KEY'").FirstOrDefault();
                        dr["IsKey"] = true;

                        dr = dataTableShema.Select("ColumnName='MC_MAT_KC'").FirstOrDefault();
                        dr["IsKey"] = true;
                    }


                    dataTableShema.AcceptChanges();
                    // Empty table with one string column per schema row, in table order. The loop
                    // below walks it, so SQL column order follows the table, not the sheet.
                    DataTable dataTableHeader = GetColumn(dataTableShema);
                    // Maps each matched column to its maximum text length, which is used for
                    // parameter size and for truncating long cell text.
                    Dictionary<string, int> ColumnWithLength = new Dictionary<string, int>();
                    bool BtnAll = false;
                    bool BtnNew = false;
                    bool BtnUpdate = false;

                    // The three buttons map to the modes: Yes means insert or update every row, No
                    // means insert only rows whose key is absent, and Exist means update only rows
                    // whose key is present.
                    using (CustomMessageBox dlgox = new CustomMessageBox(CustomMessageBoxTypes.ThreeButtons))
                    {
                        dlgox.Message = LangSupp.Data.LoadString("MsgImportExcel.Text", "Izberite način vnosa podatkov:");
                        dlgox.Btn1Text = LangSupp.Data.LoadString("MsgImportExcel.All", "Celoten");
                        dlgox.Btn1Tag = ButtonActions.Yes;
                        dlgox.Btn2Text = LangSupp.Data.LoadString("MsgImportExcel.New", "Vnos novih");
                        dlgox.Btn2Tag = ButtonActions.No;
                        dlgox.Btn3Text = LangSupp.Data.LoadString("MsgImportExcel.Update", "Posodobi");
                        dlgox.Btn3Tag = ButtonActions.Exist;
                        DialogResult msgBoxResult = dlgox.ShowDialog();

                        // A cancelled dialog sets canceled, so the finally block shows no closing
                        // message.
                        if (msgBoxResult == DialogResult.Cancel)
                        {
                            canceled = true;
                            return;
                        }
                        switch (dlgox.ButtonAction)
                        {
                            case ButtonActions.Yes:
                                BtnAll = true;
                                break;
                            case ButtonActions.No:
                                BtnNew = true;
                                break;
                            case ButtonActions.Exist:
                                BtnUpdate = true;
                                break;
                        }

                    }




                    int index = 0;
                    #region Fild in Table
                    // Each table column is checked against the schema and the sheet header. Only
                    // columns present in both take part in the SQL.
                    foreach (DataColumn item in dataTableHeader.Columns)
                    {
                        if (item == null)
                            break;

                        // If the column is not found in the schema, the import stops and the
                        // finally block reports colName as missing.
                        var rows = dataTableShema.Select("ColumnName = " + item.ToString().Trim().ToUpper().Quoted());
                        if (rows.Length == 0)
                        {
                            colName = item.ToString().Trim().ToUpper();
                            execute = true;
                            return;
                        }

                        // Table columns the sheet lacks are skipped, so they are left out of both
                        // INSERT and UPDATE.
                        if (dataTableHeaderCustom.Columns.Contains(item.ToString().Trim().ToUpper()))
                        {

                            var rowj = dataTableShema.Select("ColumnName = " + item.ToString().Trim().ToUpper().Quoted());
                            if (MtConvert.StrToBool(rowj[0]["IsKey"].ToString()))
                            {

                                // Key columns are joined with AND. For example, MS_MAT_KEY and
                                // MS_SUPP_KEY give "MS_MAT_KEY=@MS_MAT_KEY AND
                                // MS_SUPP_KEY=@MS_SUPP_KEY".
                                if (string.IsNullOrEmpty(fieldsKey))
                                {
                                    fieldsKey = item.ToString().Trim().ToUpper() + "=@" + item.ToString().Trim().ToUpper();
                                }
                                else
                                {
                                    fieldsKey = fieldsKey + " AND " + item.ToString().Trim().ToUpper() + "=@" + item.ToString().Trim().ToUpper();
                                }
                            }




                            // Column feeds the INSERT column and value lists. Column2 feeds the
                            // UPDATE SET list as "NAME=@NAME" pairs.
                            Column.Add(item.ToString().Trim().ToUpper());
                            Column2.Add(item.ToString().Trim().ToUpper() + "=@" + item.ToString().Trim().ToUpper());

                            var row2 = dataTableShema.Select("ColumnName = " + item.ToString().Trim().ToUpper().Quoted());
                            // The length is chosen from the schema's type name: Date types get 25,
                            // Int16 gets 6, Int32 and Int64 get 20, and anything else uses the
                            // schema size, so a VARCHAR(40) column gets 40.
                            if (row2[0].ItemArray[5].ToString().Contains("Date"))
                            {
                                ColumnWithLength.Add(item.ToString().Trim().ToUpper(), 25);
                            }
                            else if (row2[0].ItemArray[5].ToString().Contains("Int16"))
                            {
                                ColumnWithLength.Add(item.ToString().Trim().ToUpper(), 6);
                            }
                            else if (row2[0].ItemArray[5].ToString().Contains("Int32") || row2[0].ItemArray[5].ToString().Contains("Int64"))
                            {
                                ColumnWithLength.Add(item.ToString().Trim().ToUpper(), 20);
                            }
                            else
                            {
                                ColumnWithLength.Add(item.ToString().Trim().ToUpper(), Convert.ToInt16(row2[0].ItemArray[2]));
                            }



                            // Date handling is chosen by column name, not by schema type. Any name
                            // containing "_DATE" or "DATE_" is treated as an Excel serial date.
                            if (item.ColumnName.ToString().ToUpper().Contains("_DATE") || item.ColumnName.ToString().ToUpper().Contains("DATE_"))
                            {
                                // The header ordinal is stored so it matches the cell position k
                                // used for the data rows, whatever the sheet column order.
                                ColumnDate.Add(dataTableHeaderCustom.Columns[item.ToString().Trim().ToUpper()].Ordinal);
                            }

                            index++;
                        }
                    }

                    // With columns A and B on table T, this gives "INSERT INTO T ( A,B ) VALUES (
                    // @A,@B )".
                    sqlStringInsert = sqlStringExecuteInsert + " ( " + string.Join(",", Column) + " ) VALUES ( @" + string.Join(",", Column).Replace(",", ",@") + " )";
                    // With no key column in the sheet rows cannot be matched, so the import stops
                    // with the message naming a key column of the table.
                    if (string.IsNullOrEmpty(fieldsKey))
                    {
                        DataRow keyRow = dataTableShema.Select("IsKey = true").FirstOrDefault();
                        colName = keyRow != null ? keyRow["ColumnName"].ToString().Trim().ToUpper() : string.Empty;
                        execute = true;
                        return;
                    }
                    // With columns A and B and key A, this gives "UPDATE T SET A=@A,B=@B WHERE
                    // A=@A". Key columns are set to the same values they are matched on.
                    sqlStringUpdate = sqlStringExecuteUpdate + string.Join(",", Column2) + " WHERE " + fieldsKey;

                    int rowcount = 0;
                    #endregion

                    // The progress total counts every sheet row, including the header. Increment
                    // runs for skipped rows too, so the bar reaches its end.
                    fp.Init(sheetNo1.Rows.Count());
                    fp.Show(false, true);
                    foreach (Excel.Row row in sheetNo1.Rows)
                    {
                        CollectionParametersSql parameters = null;
                        // Row 0 is always taken as the header row, matching what ReadHeader read.
                        if (rowcount >= 1)//Če prva vrstica vsebuje imena polj, je preskočena
                        {

                            // Rows without cells are skipped before any database call. This
                            // continue also bypasses the progress increment at the bottom of the
                            // loop.
                            if (row == null || row.Cells == null || row.Cells.Count() < 1)
                            {
                                continue;
                            }


                            for (int i = 0; i < row.Cells.Count(); i++, i++)
                            {
                                if (row.Cells[i] == null)
                                    break;

                                // A new collection is built for each pass. The mode block below
                                // uses the collection from the last pass.
                                parameters = new CollectionParametersSql();
                                int k = 0;
                                foreach (KeyValuePair<string, int> item in ColumnWithLength)
                                {

                                    // k is the sheet position of this column's header, so values
                                    // are read by header name whatever the sheet's column order.
                                    k = dataTableHeaderCustom.Columns[item.Key].Ordinal;
                                    ParametriSql parameter = null;
                                    string str = null;
                                    // An empty cell takes the column's database default if one is
                                    // declared. Otherwise it gets a parameter built from the name
                                    // alone.
                                    if (row.Cells[k] == null || string.IsNullOrEmpty(row.Cells[k].Text))
                                    {
                                        // This queries the system tables once per empty cell, so
                                        // each empty cell opens its own connection.
                                        str = GetDefaultValue(table, item.Key.ToString());
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            parameter = new ParametriSql(item.Key.ToString(), str);
                                        }
                                        else
                                        {
                                            parameter = new ParametriSql(item.Key.ToString());
                                        }

                                    }
                                    else if (row.Cells[k].Text != null && row.Cells[k].Text != "")
                                    {
                                        // The schema row supplies the type code at position 6,
                                        // which every branch below converts to FbDbType.
                                        DataRow[] rowj = dataTableShema.Select("ColumnName = " + item.Key.Quoted());


                                        // A date cell holds an Excel serial number. FromOADate
                                        // turns it into a DateTime, which is formatted and parsed
                                        // back before it is bound.
                                        if (ColumnDate.Contains(k))
                                        {

                                            DateTime dt;
                                            if (DateTime.TryParse(DateTime.FromOADate(Convert.ToDouble(row.Cells[k].Text)).ToString(), out dt))
                                            {
                                                parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, dt);
                                            }

                                        }
                                        else if ((FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])) == FbDbType.Decimal
                                        || (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])) == FbDbType.Double
                                        || (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])) == FbDbType.Float
                                        || (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])) == FbDbType.Numeric)
                                        {
                                            // A literal "null" in any letter case binds DBNull for
                                            // numeric columns.
                                            if (row.Cells[k].Text.ToLower() == "null")
                                            {
                                                parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, DBNull.Value);
                                            }
                                            else
                                            {
                                                // Parsed with the invariant culture: "." is the
                                                // decimal separator and "," the thousands separator,
                                                // so "1,234.5" gives 1234.5. Exponent forms such as
                                                // "1E3" are also accepted through
                                                // NumberStyles.Float.
                                                decimal d = decimal.Parse(row.Cells[k].Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                                // The value is kept as decimal, so the digits of
                                                // the cell text are preserved.
                                                d = Math.Round(d, 10);
                                                parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, d);
                                            }
                                        }


                                        else if ((FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])) == FbDbType.Integer)
                                        {
                                            // MSF_COLOR has all dots removed before conversion, so
                                            // "1.234" is read as 1234. Other integer columns pass
                                            // the text through unchanged.
                                            if (item.Key.ToString() == "MSF_COLOR")
                                            {
                                                if (string.IsNullOrEmpty(row.Cells[k].Text.ToString()) || row.Cells[k].Text.ToString() == "null")
                                                {
                                                    parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, DBNull.Value);
                                                }
                                                else
                                                {
                                                    // The value is converted with MtConvert.StrToInt
                                                    // here. The other integer branch binds the raw text.
                                                    parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, MtConvert.StrToInt(row.Cells[k].Text.ToString().Replace(".", "")));
                                                }

                                            }
                                            else if (string.IsNullOrEmpty(row.Cells[k].Text) || row.Cells[k].Text.ToString() == "null")
                                            {
                                                parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, DBNull.Value);
                                            }
                                            else
                                            {
                                                parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, row.Cells[k].Text);

                                            }
                                        }


                                        else if (row.Cells[k].Text.ToLower() == "null")
                                        {
                                            // For non-numeric columns, "null" in any letter case
                                            // also becomes DBNull.
                                            parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, DBNull.Value);
                                        }
                                        else if (row.Cells[k].Text.Length > item.Value)
                                        {
                                            // Text longer than the column length is cut to fit.
                                            // With length 40, a 45-character cell keeps its first
                                            // 40 characters.
                                            parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, row.Cells[k].Text.Substring(0, item.Value));
                                        }
                                        else if (row.Cells[k].Text == "\"\"")
                                        {

                                            // A cell holding exactly two double-quote characters
                                            // stores an empty string, which differs from an empty
                                            // cell, since an empty cell takes the default.
                                            parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, "");

                                        }
                                        else
                                        {
                                            parameter = new ParametriSql(item.Key.ToString(), (FbDbType)Enum.ToObject(typeof(FbDbType), Convert.ToInt16(rowj[0].ItemArray[6])), item.Value, row.Cells[k].Text.ToString());

                                        }
                                    }
                                    // One parameter is added per matched column, named like the
                                    // column, so the names match the @NAME placeholders in all
                                    // three statements.
                                    parameters.Add(parameter);

                                }
                            }
                            //INSERT
                            //Exists row


                            if (BtnAll)
                            {
                                // parameters stays null when the row's first cell is null, so such
                                // a row is neither inserted nor updated.
                                if (parameters != null)
                                {
                                    // The record is looked up by key. A hit leads to UPDATE and a
                                    // miss to INSERT, so rerunning the same file updates rather
                                    // than duplicates.
                                    if (CheckRecord(sqlSelect, fieldsKey, parameters))
                                    {
                                        parameters.Reset();
                                        SqlFunc.ExecuteCmdSql(sqlStringUpdate, parameters, false);

                                    }
                                    else
                                    {
                                        parameters.Reset();
                                        SqlFunc.ExecuteCmdSql(sqlStringInsert, parameters, false);
                                    }
                                }

                            }
                            else if (BtnNew)
                            {
                                // New-only mode inserts just the rows whose key is not found.
                                // Existing records are left unchanged.
                                if (parameters != null && !CheckRecord(sqlSelect, fieldsKey, parameters))
                                {
                                    parameters.Reset();
                                    SqlFunc.ExecuteCmdSql(sqlStringInsert, parameters, false);
                                }
                            }
                            else if (BtnUpdate)
                            {
                                // Update-only mode changes just the rows whose key is found.
                                // Unknown keys are not inserted.
                                if (parameters != null && CheckRecord(sqlSelect, fieldsKey, parameters))
                                {
                                    parameters.Reset();
                                    SqlFunc.ExecuteCmdSql(sqlStringUpdate, parameters, false);
                                }
                            }

                        }
                        fp.Increment();
                        rowcount++;
                    }


                }
                catch (SystemException ex)
                {
                    // SystemException covers most runtime failures, including DataException, which
                    // is raised for duplicate header texts. The import stops at the failing row,
                    // and rows already written stay written.
                    MessageBoxes.ShowErrorException(ex);
                }
                finally
                {

                    // Every return inside the try block passes through here. Only the dialog's
                    // cancel suppresses the closing message.
                    if (!canceled)
                    {
                        // execute is set by both early stops, a column missing from the schema and
                        // a missing key. Each is reported with colName and the table name.
                        if (execute)
                        {
                            MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ImportExcelCancel", "Vnos je prekinjen, ker polje {0} ne obstaja v tabeli {1} !"), colName, table));
                        }
                        else
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan!"));
                        }
                    }

                    // The log is opened only when present. It was deleted before the import began.
                    if (File.Exists(logFile))
                    {
                        Process.Start("notepad.exe", logFile);
                    }

                }
            }

        }



        /// <summary>
        /// Builds the column lookup from the first row that has cells. Each non-null cell text
        /// becomes a column name, and a repeated text makes Columns.Add throw.
        /// </summary>
        private static DataTable ReadHeader(Excel.worksheet sheet)
        {

            DataTable dataTableCustom = new DataTable();
            int a = 0;
            foreach (Excel.Row row in sheet.Rows)
            {
                // a is raised only after a row with cells, so the loop stops right after the first
                // such row.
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
                            dataTableCustom.Columns.Add(row.Cells[i].Text);
                        }
                    }
                    a++;
                }

            }

            return dataTableCustom;


        }

        /// <summary>
        /// Looks the name up among user tables in the Firebird system catalogue. A row is found
        /// only if the table has at least one field.
        /// </summary>
        private static bool CheckTable(string Table)
        {
            bool exists = false;

            try
            {
                using (FbConnection c = new FbConnection(Global.DB.ConnectionString))
                {
                    c.Open();
                    // RDB$SYSTEM_FLAG=0 limits the search to user-defined tables. The name is
                    // passed as a parameter and compared exactly, which is why the caller
                    // upper-cases it.
                    using (FbCommand fbc = new FbCommand(@" SELECT DISTINCT RDB$RELATION_NAME AS NAME " +
                            " FROM RDB$RELATION_FIELDS " +
                            " WHERE RDB$SYSTEM_FLAG=0 " +
                            " AND RDB$RELATION_NAME = @TABLENAME", c))
                    {
                        fbc.Parameters.AddWithValue("@TABLENAME", Table);
                        using (FbDataReader fdr = fbc.ExecuteReader())
                        {
                            if (fdr.Read())
                            {
                                exists = true;
                            }
                            fdr.Close();
                        }
                    }
                    c.Dispose();
                }
                return exists;
            }
            catch (SystemException ex)
            {

                MessageBoxes.ShowErrorException(ex);
                return exists;
            }

        }
        /// <summary>
        /// Appends the key clause to "SELECT * FROM T WHERE " and reports whether any row matches.
        /// On a database error it shows the error and returns false, so the caller treats the row
        /// as new.
        /// </summary>
        private static bool CheckRecord(string statement,string fieldsKey, CollectionParametersSql parameters)
        {
            bool exists = false;

            try
            {
                using (FbConnection c = new FbConnection(Global.DB.ConnectionString))
                {
                    c.Open();
                    using (FbCommand fbc = new FbCommand(statement + fieldsKey, c))
                    {
                        foreach (ParametriSql item in parameters)
                        {
                            // Only parameters whose name occurs in the key clause are bound.
                            // Non-key values would not match a placeholder in the SELECT.
                            if(fieldsKey.Contains(item.Parameter.ToString()))
                            fbc.Parameters.AddWithValue(item.Parameter.ToString(), item.Value);
                        }
                     using (FbDataReader fdr = fbc.ExecuteReader())
                        {
                            if (fdr.Read())
                            {
                                exists = true;
                            }
                            fdr.Close();
                        }
                    }
                    c.Dispose();
                }
                return exists;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return exists;
            }
        }
        /// <summary>
        /// Reads the column's declared default from RDB$DEFAULT_SOURCE. "DEFAULT 'N'" becomes N and
        /// "DEFAULT 0" becomes 0. It returns an empty string when no default is declared.
        /// </summary>
        private static string GetDefaultValue(string table, string Fields)
        {
            string defaultValue = string.Empty;

            try
            {
                using (FbConnection c = new FbConnection(Global.DB.ConnectionString))
                {
                    c.Open();
                    using (FbCommand fbc = new FbCommand(@" SELECT RDB$FIELD_NAME,RDB$DEFAULT_SOURCE as DEFAULTVALUE " +
                           " FROM RDB$RELATION_FIELDS " +
                           " WHERE RDB$RELATION_NAME= @TABLENAME and " +
                           " RDB$FIELD_NAME = @FIELDNAME", c))
                    {
                        fbc.Parameters.AddWithValue("@TABLENAME", table);
                        fbc.Parameters.AddWithValue("@FIELDNAME", Fields);
                        using (FbDataReader fdr = fbc.ExecuteReader())
                        {
                            if (fdr.Read())
                            {
                                // DEFAULT_SOURCE keeps the declaration text. The keyword and
                                // single quotes are removed so only the value is left.
                                defaultValue = fdr["DEFAULTVALUE"].ToString().Trim().Replace("DEFAULT", "").Replace("'", "").Trim();
                            }
                            fdr.Close();
                        }
                    }
                    c.Dispose();
                }
                return defaultValue;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                // After showing the error, the exception message is returned in place of a
                // default.
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Takes the column schema from a schema-only reader. The name is placed in the SQL
        /// directly, and CheckTable has already confirmed it exists.
        /// </summary>
        private DataTable GetShemaTable(string table)
        {
            DataTable sourceTable;
            using (FbConnection c = new FbConnection(Global.DB.ConnectionString))
            {
                c.Open();
                using (FbCommand fbc = new FbCommand("SELECT FIRST 1 * FROM " + table, c))
                {
                    using (FbDataReader fdr = fbc.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        sourceTable = fdr.GetSchemaTable();
                        fdr.Close();
                    }
                }
                c.Dispose();
            }
            return sourceTable;
        }
        /// <summary>
        /// Turns each schema row into a string column of an empty DataTable, keeping the table's
        /// column order for the matching loop.
        /// </summary>
        private DataTable GetColumn(DataTable table)
        {
            DataTable sourceTable = new DataTable();
            foreach (DataRow row in table.Rows)
            {
                sourceTable.Columns.Add(row["ColumnName"].ToString(), typeof(string));
            }
            return sourceTable;
        }
    }

}
