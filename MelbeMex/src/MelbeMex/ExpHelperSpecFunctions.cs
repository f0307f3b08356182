/*
 * Resolves export field expressions against material and element data in a Firebird database, and
 * adjusts thickness values for some export targets. GetMatData and GetElemData first call
 * GetFileds, which parses "Name(keyColumn,dbField)" into the static _key and _field. They then
 * look the row's key up and splice the result into any '+'-joined expression. The conditional
 * lookups take a single column name instead. GetNewValue reads the static nadPZ flag, which only
 * SetNadPZ sets, so SetNadPZ must run first for the setting to apply. Each lookup opens the
 * connection if needed and leaves it open.
 */
namespace MelbeMex
{
    using System;
    using System.Linq;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using System.Windows.Forms;
    using VelraLin;

    public static class ExpHelperSpecFunctions
    {
        /// <summary>
        /// Key fo fuction
        /// </summary>
        private static string _key { get; set; }

        /// <summary>
        /// Field for return
        /// </summary>
        private static string _field { get; set; }

        //предвикладка для коректной работы простановки расчетных размеров 
        //при наддувке пз для типа pios, требуется наличие расчетных размеров.

        private static bool nadPZ { get; set; }

        #region GetFileds
        /// <summary>
        /// Parses the text between the first '(' and the first ',' as the key column, and between
        /// that ',' and the first ')' as the database field. Spaces are removed first, so
        /// "GetMatData(MAT1_KEY, MAT_DESC)" gives "MAT1_KEY" and "MAT_DESC". Both values are
        /// cleared before parsing. If a bracket or comma is missing, Substring throws, the error is
        /// shown, and the values stay empty.
        /// </summary>
        public static void GetFileds(string sql)
        {
            try
            {
                _key = string.Empty;
                _field = string.Empty;
                sql = sql.Replace(" ", "");
                _key = sql.Substring(sql.IndexOf("(") + 1, sql.IndexOf(',') - sql.IndexOf('(') - 1);
                _field = sql.Substring(sql.IndexOf(",") + 1, sql.IndexOf(')') - sql.IndexOf(',') - 1);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
            }
        }
        #endregion

        #region GetMatData
        public static string GetMatData(string field, DataRow row, FbConnection connect)
        {
            // _key and _field are static and shared. This call overwrites them, and the code below
            // reads them straight away.
            GetFileds(field);
            string value = string.Empty;
            string shortDesc = string.Empty;
            string key;
            string[] fieldName;

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // The key value comes from the row column named inside the brackets, not from the
                // database.
                key = row[_key].ToString();

                using (FbCommand comBoard = new FbCommand(" SELECT " + _field + " FROM MATERIALS WHERE MAT_KEY = @key", connect))
                {
                    comBoard.Parameters.AddWithValue("@key", key);

                    using (FbDataReader reader = comBoard.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            shortDesc = reader[0].ToString();
                        }
                        else
                        {
                            // If no material matches, the key itself stands in as the description.
                            shortDesc = key;
                        }

                        // An empty database value is also replaced by the key, unless the whole
                        // expression mentions _KEY or _DESC; in that case it stays empty.
                        if (string.IsNullOrEmpty(shortDesc) && !field.Contains("_KEY") && !field.Contains("_DESC"))
                        {
                            shortDesc = key;
                        }

                        reader.Close();
                    }
                }

                // разбиение стоки полей для объединения
                fieldName = field.Split('+');

                // Splitting uses the original expression with its spaces, unlike GetFileds.
                foreach (var fExp in fieldName)
                {
                    // Without a '+', Split returns the whole expression as its only part. That
                    // part is skipped, value stays empty, and the method returns shortDesc.
                    if (fExp != field)
                    {
                        // A part that names a row column adds that column's text.
                        if (row.Table.Columns.Contains(fExp))
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = row[fExp].ToString();
                            }
                            else if (!fExp.ToUpper().Contains("GETMATDATA"))
                            {
                                value += row[fExp].ToString();
                            }
                            else if (fExp.ToUpper().Contains("GETMATDATA"))
                            {
                                value += shortDesc;
                            }
                        }
                        else if (string.IsNullOrEmpty(value) && !fExp.ToUpper().Contains("GETMATDATA") && row.Table.Columns.Contains(fExp))
                        {
                            value = row[fExp].ToString();
                        }
                        else if (!fExp.ToUpper().Contains("GETMATDATA"))
                        {
                            value += fExp.Replace("'", string.Empty);
                        }
                        else if (fExp.ToUpper().Contains("GETMATDATA"))
                        {
                            value += shortDesc;
                        }
                    }
                }
            }
            catch (SystemException e)
            {
                // Any failure is shown to the user and returns an empty string, not a partial
                // result.
                MessageBoxes.ShowErrorException(e);
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            return shortDesc;
        }
        #endregion

        #region GetElemData
        /// <summary>
        /// Works the same way as GetMatData, but queries ELEMENTS by EL_KEY. It has no fallback to
        /// the key, so a missing or empty element value stays empty.
        /// </summary>
        public static string GetElemData(string field, DataRow row, FbConnection connect)
        {
            GetFileds(field);
            string value = string.Empty;
            string elData = string.Empty;
            string[] fieldName;

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                using (FbCommand comBoard = new FbCommand("SELECT " + _field + " FROM ELEMENTS WHERE EL_KEY = @key", connect))
                {
                    comBoard.Parameters.AddWithValue("@key", row[_key].ToString());

                    using (FbDataReader reader = comBoard.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            elData = reader[0].ToString();
                        }

                        reader.Close();
                    }
                }

                //// разбиение стоки полей для объединения
                fieldName = field.Split('+');

                foreach (var fExp in fieldName)
                {
                    if (fExp != field)
                    {
                        if (row.Table.Columns.Contains(fExp))
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                value = row[fExp].ToString();
                            }
                            else if (!fExp.ToUpper().Contains("GETELEMDATA"))
                            {
                                value += row[fExp].ToString();
                            }
                            else if (fExp.ToUpper().Contains("GETELEMDATA"))
                            {
                                value += elData;
                            }
                        }
                        else if (string.IsNullOrEmpty(value) && !fExp.ToUpper().Contains("GETELEMDATA") && row.Table.Columns.Contains(fExp))
                        {
                            value = row[fExp].ToString();
                        }
                        else if (!fExp.ToUpper().Contains("GETELEMDATA"))
                        {
                            value += fExp.Replace("'", string.Empty);
                        }
                        else if (fExp.ToUpper().Contains("GETELEMDATA"))
                        {
                            value += elData;
                        }
                    }
                }
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            return elData;
        }
        #endregion

        #region ConditionalKey2
        /// <summary>
        /// Strips the function name and closing bracket, so "ConditionalKey2(MAT1_KEY)" leaves the
        /// row column "MAT1_KEY". A comma would stay in the name.
        /// </summary>
        public static string ConditionalKey2(string field, DataRow row, FbConnection connect)
        {
            field = field.ToUpper().Replace("CONDITIONALKEY2(", "").Replace(")", "");
            string code = string.Empty;

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // The SQL iif returns MAT_KEY2, or the material's own MAT_KEY when MAT_KEY2 is an
                // empty string. If no material matches, code stays empty.
                using (FbCommand comElem = new FbCommand(" SELECT iif(MAT_KEY2='', MAT_KEY, MAT_KEY2)  FROM MATERIALS  WHERE MAT_KEY = @key", connect))
                {
                    comElem.Parameters.AddWithValue("@key", row[field].ToString());

                    using (FbDataReader readerElem = comElem.ExecuteReader())
                    {
                        if (readerElem.Read())
                        {
                            code = readerElem[0].ToString();
                        }

                        readerElem.Close();
                    }
                }
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
                return string.Empty;
            }

            return code;
        }
        #endregion

        #region ConditionalShortDesc
        /// <summary>
        /// Works like ConditionalKey2, but returns MAT_DESCS, or MAT_KEY when MAT_DESCS is an empty
        /// string.
        /// </summary>
        public static string ConditionalShortDesc(string field, DataRow row, FbConnection connect)
        {
            field = field.ToUpper().Replace("CONDITIONALSHORTDESC(", "").Replace(")", "");
            string desc = string.Empty;

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                using (FbCommand comElem = new FbCommand(" SELECT iif(MAT_DESCS='', MAT_KEY, MAT_DESCS)  FROM MATERIALS  WHERE MAT_KEY = @key", connect))
                {
                    comElem.Parameters.AddWithValue("@key", row[field].ToString());

                    using (FbDataReader docElem = comElem.ExecuteReader())
                    {
                        if (docElem.Read())
                        {
                            desc = docElem[0].ToString();
                        }

                        docElem.Close();
                    }
                }
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
                return string.Empty;
            }

            return desc;
        }
        #endregion


        /// <summary>
        /// Returns value unchanged when matKey is empty or the export is not one of the five names
        /// listed. This method has no try block, so exceptions reach the caller.
        /// </summary>
        public static string GetNewValue(string exportName, string value, string matKey, DataRow row, string column)
        {
            if (string.IsNullOrEmpty(matKey))
            {
                return value;
            }

            if ((exportName == "PanhansV4" || 
                exportName == "Pios" || 
                exportName == "PiosPro" || 
                exportName == "Opal" || 
                exportName == "Holzher"))
            {
                // The four band flags are read before nadPZ is checked. The row must hold EF_BA,
                // EB_BA, EL_BA and ER_BA even when nadPZ is set.
                var eDimM = Material.ReadFloat(matKey, "MAT_ED_M", 0);
                var bandBa = MtConvert.StrToInt(row["EF_BA"].ToString());
                var bandBb = MtConvert.StrToInt(row["EB_BA"].ToString());
                var bandLa = MtConvert.StrToInt(row["EL_BA"].ToString());
                var bandLb = MtConvert.StrToInt(row["ER_BA"].ToString());
                
                // When nadPZ is set, MAT_ED_M is subtracted whatever the column is, even a column
                // other than the four thickness columns.
                if (nadPZ)
                {
                    value = (MtConvert.StrToFloatCC(value) - eDimM).ToString();
                }
                else
                {
                    // Otherwise only the thickness column whose band flag is 0 is reduced. For
                    // EF_THK = "19", EF_BA = 0 and MAT_ED_M = 0.5, the result is 18.5, written
                    // with the current culture's ToString.
                    if (column == "EF_THK")
                    {
                        if (bandBa == 0)
                        {
                            value = (MtConvert.StrToFloatCC(value) - eDimM).ToString();
                        }
                    }
                    else if (column == "EB_THK")
                    {
                        if (bandBb == 0)
                        {
                            value = (MtConvert.StrToFloatCC(value) - eDimM).ToString();
                        }
                    }
                    else if (column == "EL_THK")
                    {
                        if (bandLa == 0)
                        {
                            value = (MtConvert.StrToFloatCC(value) - eDimM).ToString();
                        }
                    }
                    else if (column == "ER_THK")
                    {
                        if (bandLb == 0)
                        {
                            value = (MtConvert.StrToFloatCC(value) - eDimM).ToString();
                        }
                    }
                }
            }

            return value;
        }

        public static void SetNadPZ()
        {
            nadPZ = Global.SettingsData.EMoverDimBA;
        }
    }
}
