/*
 * Implements the export special functions, each of which turns a function expression such as
 * GetMatData(MAT_KEY1, MAT_DESCS) and the current export DataRow into the value to write, mostly
 * as a string. GetMatData and GetElemData first call GetFileds, which parses the two arguments
 * into the shared static _key and _field; these are read straight away to build a Firebird query
 * against MATERIALS or ELEMENTS. SetNadPZ copies a setting into the static nadPZ flag that
 * GetNewValue reads, so it must run before GetNewValue for the setting to apply. Methods given an
 * FbConnection open it when needed and leave it open for the caller, while GetOrderMatSuppNr opens
 * and disposes its own connection. Except GetFileds, SetNadPZ and GetMargin, every method catches
 * SystemException, shows a localized error box naming the function and returns an empty string, so
 * an empty result can mean either no data or a failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Trieda pre exportne specialne funkcie
    /// </summary>
    public static class ExportSpecialFunctions
    {
        /// <summary>
        /// Column of the current DataRow that holds the lookup key, such as MAT_KEY1. It is set by
        /// GetFileds and read by the GetMatData or GetElemData call that follows. Because it is
        /// shared static state, calls to those two methods must not interleave.
        /// </summary>
        private static string _key
        {
            get;
            set;
        }

        /// <summary>
        /// Column or SQL expression to select from MATERIALS or ELEMENTS, such as MAT_DESCS. It is
        /// set by GetFileds together with _key and is inserted into the query text as written.
        /// </summary>
        private static string _field
        {
            get;
            set;
        }

        /// <summary>
        /// False until SetNadPZ copies Global.SettingsData.EMoverDimBA into it. When true,
        /// GetNewValue subtracts the material value from every column it is given, not only from
        /// edge columns whose _BA flag is 0.
        /// </summary>
        private static bool nadPZ
        {
            get;
            set;
        }

        /// <summary>
        /// Nacitanie nazvu hodnote a nazvu stlpca za materialu
        /// </summary>
        /// <param name="sql"></param>
        public static void GetFileds(string sql)
        {
            try
            {
                // Both values are cleared first so that an earlier call never leaks into this one.
                // If parsing fails partway, _key may already be set while _field stays empty.
                _key = string.Empty;
                _field = string.Empty;
                // Only the local copy loses its spaces, so the expression the caller still holds
                // keeps them. Example: "GetMatData(MAT_KEY1, MAT_DESCS)" becomes
                // "GetMatData(MAT_KEY1,MAT_DESCS)".
                sql = sql.Replace(" ", "");
                // Takes the text between the first '(' and the first ','. In the example this
                // gives MAT_KEY1. If ',' comes before '(' the length is negative, Substring
                // throws, and the catch below handles it.
                _key = sql.Substring(sql.IndexOf("(") + 1, sql.IndexOf(',') - sql.IndexOf('(') - 1);
                // Takes the text between the first ',' and the first ')', giving MAT_DESCS in the
                // example. Only the first pair of brackets in the whole expression is parsed.
                _field = sql.Substring(sql.IndexOf(",") + 1, sql.IndexOf(')') - sql.IndexOf(',') - 1);
            }
            catch (SystemException e)
            {
                // The error is shown and the method returns normally. The caller then carries on
                // with whatever _key and _field hold, and typically fails in its own try block
                // when it indexes the row with an empty column name.
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetFileds" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu GetMatData
        /// priklad pouzitia: GetMatData(MAT_KEY1, MAT_DESCS)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetMatData(string field, DataRow row, FbConnection connect)
        {
            try
            {
                // Fills _key and _field from the expression. These must be read before any other
                // call to GetFileds.
                GetFileds(field);
                string result = string.Empty;
                string value = string.Empty;

                // The caller owns the connection. It is opened here only if needed and is never
                // closed by this method.
                if (connect.State != System.Data.ConnectionState.Open)
                    connect.Open();

                // A DBNull in the key column becomes an empty string, so the query then looks up
                // MAT_KEY = ''.
                string key_value = row[_key].ToString();

                // _field is placed into the SELECT as written, so it can be a column or an
                // expression that the database accepts. The key itself is passed as a parameter.
                using (FbCommand fbCommand = new FbCommand(" SELECT " + _field + " FROM MATERIALS WHERE MAT_KEY = @matKey", connect))
                {
                    fbCommand.Parameters.AddWithValue("@matKey", key_value);
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        // Only the first matching row is used. When no material matches, the key
                        // itself becomes the value. For example, an unknown key "X1" yields "X1"
                        // instead of an empty string.
                        if (fbDataReader.Read())
                            value = fbDataReader[0].ToString();
                        else
                        {
                            value = key_value;
                        }
                        // A found but empty value falls back to the key only when the whole
                        // expression contains neither "_KEY" nor "_DESC", with the check
                        // case-sensitive. In the example GetMatData(MAT_KEY1, MAT_DESCS), both are
                        // present, so an empty description stays empty.
                        if (string.IsNullOrEmpty(value))
                        {
                            if (!field.Contains("_KEY") && !field.Contains("_DESC"))
                            {
                                value = key_value;
                            }
                        }
                        fbDataReader.Close();
                    }
                }

                // An expression joined with '+' is assembled piece by piece. Row columns
                // contribute their row values, quoted literals contribute their text without
                // apostrophes, and the GetMatData part contributes the looked-up value. Example:
                // 'M-'+GetMatData(MAT_KEY1,MAT_DESCS) gives "M-" followed by the description.
                foreach (var item in field.Split('+'))
                {
                    // Without any '+', the single piece equals the whole expression and is
                    // skipped. The result then stays empty and the looked-up value is returned on
                    // its own.
                    if (item != field)
                    {
                        // A piece that names a column of the row's table contributes that row's
                        // value. When it is the first non-empty contribution, it replaces the
                        // empty result.
                        if (row.Table.Columns.Contains(item))
                        {
                            if (string.IsNullOrEmpty(result))
                                result = row[item].ToString();
                            else
                                if (!item.ToUpper().Contains("GETMATDATA"))
                                    result = result + row[item].ToString();
                                else if (item.ToUpper().Contains("GETMATDATA"))
                                    result = result + value;
                        }
                        else if (string.IsNullOrEmpty(result) && !item.ToUpper().Contains("GETMATDATA") && row.Table.Columns.Contains(item))
                            result = row[item].ToString();
                        else
                            if (!item.ToUpper().Contains("GETMATDATA"))
                                result = result + item.Replace("'", "");
                            else if (item.ToUpper().Contains("GETMATDATA"))
                                result = result + value;
                    }
                }

                // When concatenation produced nothing, the plain looked-up value is returned. This
                // covers both the no-'+' case and a concatenation whose parts were all empty.
                return !string.IsNullOrEmpty(result) ? result : value;
            }
            catch (SystemException e)
            {
                // Any failure is shown to the user and yields "", which is also the result for an
                // empty lookup.
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetMatData" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu GetElemData
        /// priklad pouzitia: GetElemData(EL_KEY, EL_DESCS)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetElemData(string field, DataRow row, FbConnection connect)
        {
            try
            {
                // Same argument parsing as GetMatData, for example GetElemData(EL_KEY, EL_DESCS)
                // gives _key EL_KEY and _field EL_DESCS.
                GetFileds(field);
                string result = string.Empty;
                string value = string.Empty;

                if (connect.State != System.Data.ConnectionState.Open)
                    connect.Open();

                // Looks the key up in ELEMENTS by EL_KEY, using the row's value in the _key column
                // as the parameter.
                using (FbCommand fbCommand = new FbCommand("SELECT " + _field + " FROM ELEMENTS WHERE EL_KEY = @elKey", connect))
                {
                    fbCommand.Parameters.AddWithValue("@elKey", row[_key].ToString());
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        // Unlike GetMatData, no fallback is applied here. When no element matches,
                        // the value stays empty, so the method returns "" unless the concatenated
                        // parts supply text.
                        if (fbDataReader.Read())
                            value = fbDataReader[0].ToString();
                        fbDataReader.Close();
                    }
                }

                // Builds the result from '+'-joined pieces in the same way as GetMatData, with the
                // marker GETELEMDATA deciding where the looked-up value goes.
                foreach (var item in field.Split('+'))
                {
                    if (item != field)
                    {
                        if (row.Table.Columns.Contains(item))
                        {
                            if (string.IsNullOrEmpty(result))
                                result = row[item].ToString();
                            else
                                if (!item.ToUpper().Contains("GETELEMDATA"))
                                    result = result + row[item].ToString();
                                else if (item.ToUpper().Contains("GETELEMDATA"))
                                    result = result + value;
                        }
                        else if (string.IsNullOrEmpty(result) && !item.ToUpper().Contains("GETELEMDATA") && row.Table.Columns.Contains(item))
                            result = row[item].ToString();
                        else
                            if (!item.ToUpper().Contains("GETELEMDATA"))
                                result = result + item.Replace("'", "");
                            else if (item.ToUpper().Contains("GETELEMDATA"))
                                result = result + value;
                    }
                }

                // An empty concatenation falls back to the plain looked-up value.
                return !string.IsNullOrEmpty(result) ? result : value;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetElemData" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu ConditionalKey2
        /// priklad pouzitia: ConditionalKey2(MAT_KEY1)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string ConditionalKey2(string field, DataRow row, FbConnection connect)
        {
            try
            {
                // Strips the function name and brackets after uppercasing. For example,
                // "ConditionalKey2(MAT_KEY1)" leaves "MAT_KEY1", which is then used as the row
                // column holding the material key.
                field = field.ToUpper().Replace("CONDITIONALKEY2(", "").Replace(")", "");
                string result = string.Empty;

                if (connect.State != System.Data.ConnectionState.Open)
                    connect.Open();

                // The value of that column is the MAT_KEY looked up in MATERIALS.
                string matKey = row[field].ToString();

                using (FbCommand fbCommand = new FbCommand(" SELECT MAT_KEY2 " +
                                                         " FROM MATERIALS " +
                                                         " WHERE MAT_KEY = @matKey", connect))
                {
                    fbCommand.Parameters.AddWithValue("@matKey", matKey);
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        // Without a matching material the result stays "".
                        if (fbDataReader.Read())
                        {
                            result = fbDataReader[0].ToString();
                            // A MAT_KEY2 that is non-NULL but consists only of spaces is replaced
                            // by the material key itself. A NULL MAT_KEY2 becomes "" through
                            // ToString. Example: MAT_KEY2 "   " gives the MAT_KEY value, while
                            // NULL gives "".
                            if (!fbDataReader.IsDBNull(0) && result.TrimEnd(' ').Length == 0)
                                result = matKey;
                        }
                        fbDataReader.Close();
                    }
                }

                // Possible results are MAT_KEY2 with its original spacing, the material key, or
                // "".
                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " ConditionalKey2" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu ConditionalShortDesc
        /// //priklad pouzitia: ConditionalShortDesc(MAT_DESCS1)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string ConditionalShortDesc(string field, DataRow row, FbConnection connect)
        {
            try
            {
                // For example, "ConditionalShortDesc(MAT_DESCS1)" leaves "MAT_DESCS1" as the row
                // column whose value is used as MAT_KEY.
                field = field.ToUpper().Replace("CONDITIONALSHORTDESC(", "").Replace(")", "");
                string result = string.Empty;

                if (connect.State != ConnectionState.Open)
                    connect.Open();

                string matKey = row[field].ToString();

                using (FbCommand fbCommand = new FbCommand(" SELECT MAT_DESCS " +
                                                         " FROM MATERIALS " +
                                                         " WHERE MAT_KEY = @matKey", connect))
                {
                    fbCommand.Parameters.AddWithValue("@matKey", matKey);
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            result = fbDataReader[0].ToString();
                            // Same rule as ConditionalKey2, applied to MAT_DESCS. A description
                            // made only of spaces is replaced by the key, while NULL or a missing
                            // material yields "".
                            if (!fbDataReader.IsDBNull(0) && result.TrimEnd(' ').Length == 0)
                                result = matKey;
                        }
                        fbDataReader.Close();
                    }
                }
                // Returns the description, the key or "".
                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " ConditionalShortDesc" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export na zaklade specialnej funkcie vypocita novu hodnotu
        /// </summary>
        /// <param name="exportName"></param>
        /// <param name="value"></param>
        /// <param name="matKey"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetNewValue(string exportName, string value, string matKey, DataRow row, string column)
        {
            try
            {
                // Without a material key there is nothing to read the material value from, so the
                // value passes through unchanged.
                if (string.IsNullOrEmpty(matKey))
                    return value;
                // Only these export names, compared case-sensitively, change the value. For every
                // other export the value is returned as given.
                if (exportName == "PanhansV4" || exportName == "Pios" || exportName == "PiosPro" || exportName == "Opal"
                    || exportName == "Holzher")
                {
                    // This value is subtracted from the edge value. It is read once per call for
                    // the given material.
                    double thk_pan = Material.ReadFloat(matKey, "MAT_ED_M", 0, false);
                    // All four _BA columns are read before any branch is chosen. A row that lacks
                    // one of them fails here and returns "" even when the column being processed
                    // does not need that flag.
                    int ef_ba = MtConvert.StrToInt(row["EF_BA"].ToString());
                    int eb_ba = MtConvert.StrToInt(row["EB_BA"].ToString());
                    int el_ba = MtConvert.StrToInt(row["EL_BA"].ToString());
                    int er_ba = MtConvert.StrToInt(row["ER_BA"].ToString());
                    // With nadPZ set, the subtraction applies to any column. Otherwise it applies
                    // only to the named edge column whose matching _BA flag is 0. Example: column
                    // EF_THK, EF_BA 0, value "2" and a material value of 0.5 give "1.5". The
                    // result is formatted in the current culture.
                    if (nadPZ)
                        value = (MtConvert.StrToFloatCC(value) - thk_pan).ToString();
                    else if (column == "EF_THK" && ef_ba == 0)
                        value = (MtConvert.StrToFloatCC(value) - thk_pan).ToString();
                    else if (column == "EB_THK" && eb_ba == 0)
                        value = (MtConvert.StrToFloatCC(value) - thk_pan).ToString();
                    else if (column == "EL_THK" && el_ba == 0)
                        value = (MtConvert.StrToFloatCC(value) - thk_pan).ToString();
                    else if (column == "ER_THK" && er_ba == 0)
                        value = (MtConvert.StrToFloatCC(value) - thk_pan).ToString();
                }
                // When no branch matched, the value is returned exactly as passed in.
                return value;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetNewValue" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Nastavi globálnu premennú "nadPZ"
        /// </summary>
        public static void SetNadPZ()
        {
            // Must be called before GetNewValue for the current setting to take effect.
            nadPZ = Global.SettingsData.EMoverDimBA;
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu GetIsSandwich
        /// //priklad pouzitia: GetIsSandwich('D', MAT1_QTY, MAT2_KEY, MAT2_QTY)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetIsSandwich(string field, DataRow row)
        {
            try
            {
                string result = string.Empty;
                // Only the first argument is used. The quantities and the second material always
                // come from the fixed columns MAT1_QTY, MAT2_KEY and MAT2_QTY, whatever the other
                // arguments name.
                List<string> args = ExportHelper.GetArguments(field);
                double mat1_qty = MtConvert.StrToFloatCC(row["MAT1_QTY"].ToString());
                string mat2_key = row["MAT2_KEY"].ToString();
                double mat2_qty = MtConvert.StrToFloatCC(row["MAT2_QTY"].ToString());

                // A row counts when MAT1_QTY is above 1, or when a second material key is present
                // and its quantity is at least 1. Example: MAT1_QTY 1 with MAT2_KEY "K2" and
                // MAT2_QTY 1 returns args[0], while MAT1_QTY 1 with an empty MAT2_KEY returns "".
                if (mat1_qty > 1 || (!string.IsNullOrEmpty(mat2_key) && mat2_qty >= 1))
                    result = args[0];

                // Returns "" whenever the condition is not met.
                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetIsSandwich" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca vratanie cisla dodavatela materialu
        /// </summary>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetSuppliersArtikel(string column, DataRow row, FbConnection connect)
        {
            try
            {
                // Trimming lets leading or trailing spaces around the whole expression be
                // tolerated before the bracket positions are taken.
                column = column.Trim();
                // Parses GetSuppliersArtikel(SUPP, KEYCOLUMN). The supplier part is placed into
                // the SQL as written, so it must be a literal the database accepts for MS_SUPP_KEY.
                string suppNr = column.Substring(column.IndexOf("(") + 1, column.IndexOf(",") - column.IndexOf("(") - 1).Trim();
                string keyColumn = column.Substring(column.IndexOf(",") + 1, column.IndexOf(")") - column.IndexOf(",") - 1).Trim();
                string result = string.Empty;
                string suppValue = string.Empty;

                if (connect.State != ConnectionState.Open)
                    connect.Open();

                // keyColumn names the row column whose value is the material key, for example
                // MAT_KEY1.
                string matKey = row[keyColumn].ToString();

                using (FbCommand fbCommand = new FbCommand(" SELECT MS_SUPP_NR "
                                                         + " FROM MATSUPP "
                                                         + " WHERE MS_MAT_KEY = @matKey"
                                                         + " AND  MS_SUPP_KEY = " + suppNr, connect))
                {
                    fbCommand.Parameters.AddWithValue("@matKey", matKey);
                    // If several MATSUPP rows match, only the first one read is used.
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                            suppValue = fbDataReader["MS_SUPP_NR"].ToString();
                        fbDataReader.Close();
                    }
                }

                // The result is the supplier's article code (MS_SUPP_NR) when the material has this
                // supplier, and the material key when it does not.
                if (string.IsNullOrEmpty(suppValue))
                    result = matKey;
                else
                    result = suppValue;

                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetSuppliersArtikel" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca specialnu funkciu GetMarkSandwich
        /// //priklad pouzitia: GetMarkSandwich(MAT_DESC1, MAT1_QTY, MAT2_KEY, MAT2_QTY)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetMarkSandwich(string field, DataRow row)
        {
            try
            {
                // args[0] names the row column holding the description. The quantities again come
                // from fixed columns and not from the other arguments.
                List<string> args = ExportHelper.GetArguments(field);
                double mat1_qty = MtConvert.StrToFloatCC(row["MAT1_QTY"].ToString());
                string mat2_key = row["MAT2_KEY"].ToString();
                double mat2_qty = MtConvert.StrToFloatCC(row["MAT2_QTY"].ToString());
                // The description is read before the condition is checked, so a missing column
                // fails even for rows that are not sandwiches.
                string mat_desc1 = row[args[0]].ToString();
                // && binds tighter than ||, so this is the same test as in GetIsSandwich. Example:
                // MAT1_QTY 2 with description "OAK" gives "OAK_ND".
                if (mat1_qty > 1 || mat2_key != string.Empty && mat2_qty >= 1)
                    return mat_desc1 + "_ND";

                return mat_desc1;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetMarkSandwich" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca nastavenie podmienky Dimenzie elementu a brutto dimenzie 
        /// //priklad pouzitia: GetConditionalLenWidElem()
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetConditionalLenWidElem(DataRow row)
        {
            try
            {
                double lenWid = MtConvert.StrToFloatCC(row["LEN_ELEM"].ToString());
                double widElem = MtConvert.StrToFloatCC(row["WID_ELEM"].ToString());
                double lenBr = MtConvert.StrToFloatCC(row["LEN_BR"].ToString());
                double widBr = MtConvert.StrToFloatCC(row["WID_BR"].ToString());
                // Compares the element and gross dimensions as exact doubles. Example: 600 x 400
                // against 600 x 400 gives "", while 600 x 400 against 604 x 404 gives "600.0 x
                // 400.0".
                if (lenWid == lenBr && widElem == widBr)
                    return "";
                else
                    return GetLenWidElem(row);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetConditionalLenWidElem" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca Dimenzie elementu
        /// //priklad pouzitia: GetLenWidElem()
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetLenWidElem(DataRow row)
        {
            try
            {
                double lenWid = MtConvert.StrToFloatCC(row["LEN_ELEM"].ToString());
                double widElem = MtConvert.StrToFloatCC(row["WID_ELEM"].ToString());
                // The invariant culture with format "0.0" always writes one decimal place with a
                // point. For example, 600 and 400 give "600.0 x 400.0".
                return lenWid.ToString("0.0", CultureInfo.InvariantCulture) + " x " + widElem.ToString("0.0", CultureInfo.InvariantCulture);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetLenWidElem" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca nastavenie podmienky Cnc ulohy elementu
        /// //priklad pouzitia: GetConditionalCncName('N')
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetConditionalCncName(DataRow row, string func)
        {
            try
            {
                // Only the first argument is used. It is the prefix that CNCLIST must start with.
                List<string> args = ExportHelper.GetArguments(func);
                string cncName = row["CNC_PROG"].ToString();
                string cncList = row["CNCLIST"].ToString();

                // An empty first argument matches every row, because every string starts with "".
                if (cncList.StartsWith(args[0]))
                    return cncName;
                return "";
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetConditionalCncName" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie cesty a nazvu Cnc suboru
        /// //priklad pouzitia: GetCncFileWithPath('N')
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetCncFileWithPath(string column, DataRow row, FbConnection connect)
        {
            try
            {
                string path = string.Empty;
                string name = string.Empty;
                string columnName = string.Empty;
                string extension = string.Empty;

                if (connect.State != System.Data.ConnectionState.Open)
                    connect.Open();

                // Expects four arguments: a base path, a name (either a SQL column or expression,
                // or text starting with GetCadFileName), a SQL column for the file name, and an
                // extension. Fewer than four arguments throw and are reported.
                List<string> args = ExportHelper.GetArguments(column);
                path = args[0];
                name = args[1];
                columnName = args[2];
                extension = args[3];

                string commandColumn = columnName;
                // With GetCadFileName, the folder name comes from the row's OR_CAD_FILE. Otherwise
                // it is selected from the database together with the file column.
                bool nameFromCad = name.StartsWith("GetCadFileName");

                if (nameFromCad)
                {
                    name = GetCadFileName(row);
                }
                else
                {
                    // Both names go into the SELECT, so reader index 0 is the folder name and
                    // index 1 is the file name.
                    commandColumn = name + ", " + commandColumn;
                }

                // The row is found by its IDX value converted to an integer. ORDERS is joined so
                // that order columns can be selected alongside list element columns.
                using (FbCommand fbCommand = new FbCommand(" SELECT " + commandColumn + " FROM LISTELEMENTS"
                                                         + " LEFT JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY"
                                                         + " WHERE IDX = " + MtConvert.StrToInt(row["IDX"].ToString()), connect))
                {
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        // If no row matches, name and columnName keep their argument texts.
                        if (fbDataReader.Read())
                        {
                            if (nameFromCad)
                            {
                                columnName = fbDataReader[0].ToString();
                            }
                            else
                            {
                                name = fbDataReader[0].ToString();
                                columnName = fbDataReader[1].ToString();
                            }
                        }
                        fbDataReader.Close();
                    }
                }

                // A NULL or empty file name column gives an empty result instead of a path that
                // ends in the extension alone.
                if (string.IsNullOrEmpty(columnName))
                    return string.Empty;

                // Path.Combine inserts the directory separators. For example, base "Cnc", name
                // "A12", file "P7" and extension ".xml" give Cnc\A12\P7.xml on Windows.
                return Path.Combine(path, name, columnName + extension);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetCncFileWithPath" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie cesty a nazvu grafickeho suboru
        /// //priklad pouzitia: GetPictureFilename(EL_NO, EL_PICTURE, path)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetPictureFilename(string column, DataRow row)
        {
            try
            {
                // The first two arguments are row column names, and the third is a literal suffix
                // appended as written.
                List<string> args = ExportHelper.GetArguments(column);
                string name = row[args[0]].ToString();
                string columnName = row[args[1]].ToString();
                string extension = args[2];

                if (string.IsNullOrEmpty(columnName))
                    return string.Empty;

                // The parts are joined without a separator. Example: EL_NO "17", EL_PICTURE "A"
                // and suffix ".bmp" give "17A.bmp".
                return name + columnName + extension;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetPictureFilename" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie nazvu cad suboru
        /// //priklad pouzitia: GetCadFileName(OR_CAD_FILE)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetCadFileName(DataRow row)
        {
            try
            {
                // Always reads OR_CAD_FILE from the row, whatever the expression names.
                string cad_file = row["OR_CAD_FILE"].ToString();

                if (string.IsNullOrEmpty(cad_file))
                    return string.Empty;

                // Drops the directories and the last extension. For example, "drawings\K-100.dxf"
                // gives "K-100".
                return Path.GetFileNameWithoutExtension(cad_file);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetCadFileName" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie nazvu zacekia
        /// //priklad pouzitia: GetCustomer(OR_CUST)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetCustomer(DataRow row, FbConnection connect)
        {
            try
            {
                string cust_nr = row["OR_CUST"].ToString();
                // The customer number from OR_CUST is passed on together with the column name
                // CUST_NAME1 and the caller's connection.
                return CUSTOMER.GetCustomer(cust_nr,"CUST_NAME1", connect);
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetCustomer" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie nazvu hrany
        /// //priklad pouzitia: GetEdgeAABB()
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetEdgeAABB(DataRow row)
        {
            try
            {
                double eFthk = MtConvert.StrToFloatCC(row["EF_THK"].ToString());
                double eBthk = MtConvert.StrToFloatCC(row["EB_THK"].ToString());
                double eLthk = MtConvert.StrToFloatCC(row["EL_THK"].ToString());
                double eRthk = MtConvert.StrToFloatCC(row["ER_THK"].ToString());

                // Adds an A for each of the front and back edges and a B for each of the left and
                // right edges whose thickness is above 0, always with the A's first. Example: EF
                // 2, EB 0, EL 0.4 and ER 0.4 give "ABB". No edges give "".
                string result = string.Empty;
                if (eFthk > 0)
                    result += "A";
                if (eBthk > 0)
                    result += "A";
                if (eLthk > 0)
                    result += "B";
                if (eRthk > 0)
                    result += "B";
                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetEdgeAABB" +
                      Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca zostavenie řormat brutto dimenzie 
        /// //priklad pouzitia: GetFormatDimProdLine()
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetFormatDimProdLine(DataRow row)
        {
            try
            {
                double lenBr = MtConvert.StrToFloatCC(row["LEN_BR"].ToString());
                double lenFor = MtConvert.StrToFloatCC(row["LEN_FOR"].ToString());
                double widBr = MtConvert.StrToFloatCC(row["WID_BR"].ToString());
                double widFor = MtConvert.StrToFloatCC(row["WID_FOR"].ToString());
                bool production = MtConvert.StrToBool(row["PRODUCTION_TYPE"].ToString());

                // Nothing is written when the gross size equals the format size exactly, or when
                // PRODUCTION_TYPE converts to false.
                if ((lenBr == lenFor && widBr == widFor) || production == false)
                    return "";

                // Uses the current culture and default double formatting. For example, 2800 and
                // 2070 give "2800x2070".
                return string.Format("{0}{1}{2}", lenFor.ToString(), "x", widFor.ToString());
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetFormatDimProdLine" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca vratanie zakaznického artiklu materialu
        /// //priklad pouzitia: GetOrderMatSuppNr(OR_MAT)
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetOrderMatSuppNr(string column)
        {
            try
            {
                // Takes the text between the first '(' and the first ')' as the key value itself,
                // not as a row column. For example, "GetOrderMatSuppNr(123)" looks up "123".
                int startIndex = column.IndexOf('(') + 1;
                int endIndex = column.IndexOf(')');
                string materialKey = column.Substring(startIndex, endIndex - startIndex);
                string materialSuppNR = string.Empty;

                // A fresh connection is opened from the global connection string and is disposed
                // when the using block ends, independent of any caller connection.
                using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    fbConnection.Open();

                    using (FbCommand fbCommand = new FbCommand(" SELECT MOD_MAT_SUPP_NR"
                                                             + " FROM MATORDERDET"
                                                             + " WHERE MOD_MO_KEY = @moKey", fbConnection))
                    {
                        // Only the first MATORDERDET row for this MOD_MO_KEY is read.
                        fbCommand.Parameters.AddWithValue("@moKey", materialKey);
                        using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                        {
                            if (fbDataReader.Read())
                                materialSuppNR = fbDataReader["MOD_MAT_SUPP_NR"].ToString();
                            fbDataReader.Close();
                        }
                    }
                    fbConnection.Dispose();
                }

                // Falls back to the parsed key when no row matches or when MOD_MAT_SUPP_NR is
                // empty or NULL.
                if (string.IsNullOrEmpty(materialSuppNR))
                    return materialKey;
                else
                    return materialSuppNR;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetMatKey" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca vypocitanie typu lepky kotort sa nanasa na robove tak ze robove su rozne od seba
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetLeskaRoboviBarva(DataRow row, double thk)
        {
            try
            {
                double EF_THK = MtConvert.StrToFloatCC(row["EF_THK"].ToString());
                double EB_THK = MtConvert.StrToFloatCC(row["EB_THK"].ToString());
                double EL_THK = MtConvert.StrToFloatCC(row["EL_THK"].ToString());
                double ER_THK = MtConvert.StrToFloatCC(row["ER_THK"].ToString());

                // All four descriptions are looked up before any edge is tested, one read for each
                // edge material column.
                string MAT_EF_DESC = Data.ReadString("MATERIALS", "MAT_DESCS", row["EF_MAT_W"].ToString());
                string MAT_EB_DESC = Data.ReadString("MATERIALS", "MAT_DESCS", row["EB_MAT_W"].ToString());
                string MAT_EL_DESC = Data.ReadString("MATERIALS", "MAT_DESCS", row["EL_MAT_W"].ToString());
                string MAT_ER_DESC = Data.ReadString("MATERIALS", "MAT_DESCS", row["ER_MAT_W"].ToString());

                // For a thickness below 2, the first edge checked in the order front, back, left,
                // right whose thickness lies strictly between 0 and 2 supplies the description.
                // Example: EF 0 and EB 0.4 return the back edge material's description.
                if (thk < 2)
                {
                    if (EF_THK > 0 && EF_THK < 2)
                        return MAT_EF_DESC;
                    if (EB_THK > 0 && EB_THK < 2)
                        return MAT_EB_DESC;
                    if (EL_THK > 0 && EL_THK < 2)
                        return MAT_EL_DESC;
                    if (ER_THK > 0 && ER_THK < 2)
                        return MAT_ER_DESC;
                }
                else
                {
                    // For thickness 2 or more, the first edge in the same order with a thickness
                    // of at least 2 is chosen. Without such an edge, "" is returned.
                    if (EF_THK >= 2)
                        return MAT_EF_DESC;
                    if (EB_THK >= 2)
                        return MAT_EB_DESC;
                    if (EL_THK >= 2)
                        return MAT_EL_DESC;
                    if (ER_THK >= 2)
                        return MAT_ER_DESC;
                }

                return "";
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetLeskaRoboviBarva" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca vypocitanie typu lepky kotort sa nanasa na robove tak ze robove su rozne od seba
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static string GetLeskaRobovi(DataRow row, double thk)
        {
            try
            {
                string result = string.Empty;

                double EF_THK = MtConvert.StrToFloatCC(row["EF_THK"].ToString());
                double EB_THK = MtConvert.StrToFloatCC(row["EB_THK"].ToString());
                double EL_THK = MtConvert.StrToFloatCC(row["EL_THK"].ToString());
                double ER_THK = MtConvert.StrToFloatCC(row["ER_THK"].ToString());

                double len_elem = MtConvert.StrToFloatCC(row["LEN_ELEM"].ToString());
                double wid_elem = MtConvert.StrToFloatCC(row["WID_ELEM"].ToString());

                double temp = 0;

                // ak je element otoceny o 90 stupnov tak vymena premennych
                if (len_elem < wid_elem)
                {
                    // The rotation moves right to front, back to right, left to back and front to
                    // left. Example: before rotation only EF is 0.4, so afterwards only EL is 0.4,
                    // and the code becomes "RG" instead of "RH".
                    temp = EF_THK;
                    EF_THK = ER_THK;
                    ER_THK = EB_THK;
                    EB_THK = EL_THK;
                    EL_THK = temp;
                }

                // Below 2, an edge counts only when its thickness lies between 0 and 2 exclusive.
                // Edges that are 0 or at least 2 count as absent, and a negative thickness matches
                // no rule, so the method returns "".
                if (thk < 2)
                {
                    // Codes by which edges count: all four RA; all but left or right RB; all but
                    // back or front RC; front and right or back and left RD1; front and left or
                    // back and right RD2; only left and right RE; only front and back RF; only
                    // right or only left RG; only back or only front RH.
                    if (EF_THK > 0 && EF_THK < 2 && EB_THK > 0 && EB_THK < 2 && EL_THK > 0 && EL_THK < 2 && ER_THK > 0 && ER_THK < 2)
                        result = "RA";
                    else if (EF_THK > 0 && EF_THK < 2 && EB_THK > 0 && EB_THK < 2 && (EL_THK == 0 || EL_THK >= 2) && ER_THK > 0 && ER_THK < 2)
                        result = "RB";
                    else if (EF_THK > 0 && EF_THK < 2 && EB_THK > 0 && EB_THK < 2 && EL_THK > 0 && EL_THK < 2 && (ER_THK == 0 || ER_THK >= 2))
                        result = "RB";
                    else if (EF_THK > 0 && EF_THK < 2 && (EB_THK == 0 || EB_THK >= 2) && EL_THK > 0 && EL_THK < 2 && ER_THK > 0 && ER_THK < 2)
                        result = "RC";
                    else if ((EF_THK == 0 || EF_THK >= 2) && EB_THK > 0 && EB_THK < 2 && EL_THK > 0 && EL_THK < 2 && ER_THK > 0 && ER_THK < 2)
                        result = "RC";
                    else if (EF_THK > 0 && EF_THK < 2 && (EB_THK == 0 || EB_THK >= 2) && (EL_THK == 0 || EL_THK >= 2) && ER_THK > 0 && ER_THK < 2)
                        result = "RD1";
                    else if ((EF_THK == 0 || EF_THK >= 2) && EB_THK > 0 && EB_THK < 2 && EL_THK > 0 && EL_THK < 2 && (ER_THK == 0 || ER_THK >= 2))
                        result = "RD1";
                    else if (EF_THK > 0 && EF_THK < 2 && (EB_THK == 0 || EB_THK >= 2) && EL_THK > 0 && EL_THK < 2 && (ER_THK == 0 || ER_THK >= 2))
                        result = "RD2";
                    else if ((EF_THK == 0 || EF_THK >= 2) && EB_THK > 0 && EB_THK < 2 && (EL_THK == 0 || EL_THK >= 2) && ER_THK > 0 && ER_THK < 2)
                        result = "RD2";
                    else if ((EF_THK == 0 || EF_THK >= 2) && (EB_THK == 0 || EB_THK >= 2) && EL_THK > 0 && EL_THK < 2 && ER_THK > 0 && ER_THK < 2)
                        result = "RE";
                    else if (EF_THK > 0 && EF_THK < 2 && EB_THK > 0 && EB_THK < 2 && (EL_THK == 0 || EL_THK >= 2) && (ER_THK == 0 || ER_THK >= 2))
                        result = "RF";
                    else if ((EF_THK == 0 || EF_THK >= 2) && (EB_THK == 0 || EB_THK >= 2) && (EL_THK == 0 || EL_THK >= 2) && ER_THK > 0 && ER_THK < 2)
                        result = "RG";
                    else if ((EF_THK == 0 || EF_THK >= 2) && (EB_THK == 0 || EB_THK >= 2) && EL_THK > 0 && EL_THK < 2 && (ER_THK == 0 || ER_THK >= 2))
                        result = "RG";
                    else if ((EF_THK == 0 || EF_THK >= 2) && EB_THK > 0 && EB_THK < 2 && (EL_THK == 0 || EL_THK >= 2) && (ER_THK == 0 || ER_THK >= 2))
                        result = "RH";
                    else if (EF_THK > 0 && EF_THK < 2 && (EB_THK == 0 || EB_THK >= 2) && (EL_THK == 0 || EL_THK >= 2) && (ER_THK == 0 || ER_THK >= 2))
                        result = "RH";
                }
                else
                {
                    // From 2 upward, an edge counts when its thickness is at least 2, and anything
                    // below 2, including 0, is absent. The same codes are used, so all four thick
                    // edges give "RA".
                    if (EF_THK >= 2 && EB_THK >= 2 && EL_THK >= 2 && ER_THK >= 2)
                        result = "RA";
                    else if (EF_THK >= 2 && EB_THK >= 2 && EL_THK < 2 && ER_THK >= 2)
                        result = "RB";
                    else if (EF_THK >= 2 && EB_THK >= 2 && EL_THK >= 2 && ER_THK < 2)
                        result = "RB";
                    else if (EF_THK >= 2 && EB_THK < 2 && EL_THK >= 2 && ER_THK >= 2)
                        result = "RC";
                    else if (EF_THK < 2 && EB_THK >= 2 && EL_THK >= 2 && ER_THK >= 2)
                        result = "RC";
                    else if (EF_THK >= 2 && EB_THK < 2 && EL_THK < 2 && ER_THK >= 2)
                        result = "RD1";
                    else if (EF_THK < 2 && EB_THK >= 2 && EL_THK >= 2 && ER_THK < 2)
                        result = "RD1";
                    else if (EF_THK >= 2 && EB_THK < 2 && EL_THK >= 2 && ER_THK < 2)
                        result = "RD2";
                    else if (EF_THK < 2 && EB_THK >= 2 && EL_THK < 2 && ER_THK >= 2)
                        result = "RD2";
                    else if (EF_THK < 2 && EB_THK < 2 && EL_THK >= 2 && ER_THK >= 2)
                        result = "RE";
                    else if (EF_THK >= 2 && EB_THK >= 2 && EL_THK < 2 && ER_THK < 2)
                        result = "RF";
                    else if (EF_THK < 2 && EB_THK < 2 && EL_THK < 2 && ER_THK >= 2)
                        result = "RG";
                    else if (EF_THK < 2 && EB_THK < 2 && EL_THK >= 2 && ER_THK < 2)
                        result = "RG";
                    else if (EF_THK < 2 && EB_THK >= 2 && EL_THK < 2 && ER_THK < 2)
                        result = "RH";
                    else if (EF_THK >= 2 && EB_THK < 2 && EL_THK < 2 && ER_THK < 2)
                        result = "RH";
                }
                // When no edge counts, no rule matches and "" is returned.
                return result;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowError(LangSupp.Data.LoadString("Msg.ErrorInFunction", "Napaka v funkciji:") + " GetLeskaRobovi" +
                                       Environment.NewLine + Environment.NewLine + e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Funckia pre export vykonávajuca vratanie margin podla plochy elementu z argumentov funkcie
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static double GetMargin(DataRow row, string func)
        {
            try
            {
                List<string> modifiedColumns = ExportHelper.GetArguments(func);
                // Arguments are the area limit, the margin for elements up to that area, and the
                // margin for larger ones.
                double surface_limit = MtConvert.StrToFloat(modifiedColumns[0]);
                double mergin1 = MtConvert.StrToFloat(modifiedColumns[1]);
                double mergin2 = MtConvert.StrToFloat(modifiedColumns[2]);

                double len_elem = MtConvert.StrToFloatCC(row["LEN_ELEM"].ToString());
                double wid_elem = MtConvert.StrToFloatCC(row["WID_ELEM"].ToString());
                // Example: arguments (250000, 1, 2) with a 600 x 400 element give an area of
                // 240000, which is within the limit, so the margin is 1.
                double surface_elem = len_elem * wid_elem;
                if (surface_elem <= surface_limit)
                    return mergin1;
                else
                    return mergin2;
            }
            catch
            {
                // Any failure, such as missing arguments or columns, silently yields 0.8 without
                // showing a message.
                return 0.8;
            }
        }
    }
}
