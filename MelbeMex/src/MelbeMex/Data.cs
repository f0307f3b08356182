/*
 * Reads single values, images, counts and existence checks from a Firebird database, opening a
 * fresh connection per call from Global.DB.ConnectionString unless Count is given one. ReadData is
 * the shared core: the typed Read* wrappers only pick the blob flag and convert its string result,
 * while MATERIALS and UNITS lookups go through in-memory caches before and after the query. Errors
 * are mostly reported to the user through MessageBoxes and turned into an empty string, zero or
 * null rather than thrown. GetExtraMatList builds a display list of auto-added extra materials for
 * one order position.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Text.RegularExpressions;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace MelbeMex
{
    public static class Data
    {
        /// <summary>
        /// Returns the value of fieldName from the row of tableName whose key matches keyValue, or
        /// an empty string when the key is empty, the table is not handled, no row matches, the
        /// column is null or a SystemException occurs.
        /// </summary>
        private static string ReadData(string tableName, string fieldName, string keyValue, bool blob = false, LanguageSupport.Languages? language = null)
        {
            if (String.IsNullOrEmpty(keyValue))
            {
                return string.Empty;
            }
            string value = string.Empty;
            string keyField = string.Empty;
            string keyField2 = string.Empty;
            string keyField3 = string.Empty;

            // Each handled table maps to its key column; ORPOSITIONS and ORELEMENTS have two- and
            // three-column keys, which are filled from keyValue further down.
            switch (tableName.ToUpper())
            {
                case "ACTIVITIES":
                    keyField = "ACT_KEY";
                    break;
                case "CUSTOMERS":
                    keyField = "CUST_KEY";
                    break;
                case "ELEMENTS":
                    keyField = "EL_KEY";
                    break;
                case "ELEMART":
                    keyField = "EA_ID";
                    break;
                case "MATERIALS":
                    {
                        keyField = "MAT_KEY";
                        // The material cache key joins key, field and, if given, language with
                        // '#', so the same field read in two languages is cached separately.
                        string cacheKey = keyValue + "#" + fieldName + (language.HasValue ? "#" + language.Value : "");
                        if (Global.MatDataCache.TryGetValue(cacheKey, out value))
                        {
                            return value;
                        }
                        // TryGetValue sets value to null on a miss, so it is reset to keep the
                        // empty-string result for the no-row case.
                        value = string.Empty;
                    }
                    break;
                case "MATART":
                    keyField = "MA_ID";
                    break;
                case "ORDERS":
                    keyField = "OR_KEY";
                    break;
                case "ORPOSITIONS":
                    keyField = "OP_OR_KEY";
                    keyField2 = "OP_POS_KEY";
                    break;
                case "ORELEMENTS":
                    keyField = "OE_OR_KEY";
                    keyField2 = "OE_POS_KEY";
                    keyField3 = "OE_EL_NR";
                    break;
                case "SUPPLIERS":
                    keyField = "SUPP_KEY";
                    break;
                case "WORKERS":
                    keyField = "WORK_KEY";
                    break;
                case "SUPPCONTACTS":
                    keyField = "SUPPCO_ID";
                    break;
                case "PROJECTS":
                    keyField = "PR_KEY";
                    break;
                case "USERPARAMETERS":
                    keyField = "UP_KEY";
                    break;
                case "UNITS":
                    keyField = "UN_KEY";
                    // Units use a key of key '#' field with no language part; a hit returns
                    // without opening a connection.
                    if (UNITS.Units.ContainsKey(keyValue + "#" + fieldName))
                    {
                        return UNITS.Units[keyValue + "#" + fieldName];
                    }
                    break;
                default:
                    // Unsupported tables show an info message and return an empty string instead
                    // of throwing.
                    MessageBoxes.ShowInfo("TableName " + tableName + " not supported in function Data.ReadData.");
                    return string.Empty;
            }

            try
            {
                string conn = Global.DB.ConnectionString;
                if (language.HasValue)
                {
                    // A requested language switches to a connection string derived from the
                    // default one by FBconnect.GetNewConnectionString.
                    conn = FBconnect.GetNewConnectionString(conn, language);
                }
                using (FbConnection connect = new FbConnection(conn))
                {
                    connect.Open();
                    string newKeyField2 = "";
                    string newKeyField3 = "";

                    // For composite keys the parts are taken from keyValue with Parse(';', index):
                    // index 0 replaces keyValue itself, index 1 and 2 feed the second and third
                    // key columns.
                    if (keyField3 != "")
                    {
                        newKeyField3 = keyValue.Parse(';', 2);
                        newKeyField2 = keyValue.Parse(';', 1);
                        keyValue = keyValue.Parse(';', 0);
                    }
                    else if (keyField2 != "")
                    {
                        newKeyField2 = keyValue.Parse(';', 1);
                        keyValue = keyValue.Parse(';', 0);
                    }

                    // Field and table names are placed into the SQL text, while the key values go
                    // in as parameters; an empty second or third part leaves its AND clause out,
                    // so the match then uses fewer key columns.
                    string query = string.Format("SELECT {0} FROM {1} WHERE {2} = @keyValue", fieldName, tableName, keyField);
                    if (newKeyField2 != "")
                    {
                        // With all three parts present an ORELEMENTS read becomes WHERE OE_OR_KEY
                        // = @keyValue AND OE_POS_KEY = @keyValue2 AND OE_EL_NR = @keyValue3.
                        query += " AND " + keyField2 + " = @keyValue2";
                    }
                    if (newKeyField3 != "")
                    {
                        query += " AND " + keyField3 + " = @keyValue3";
                    }
                    FbCommand cmd = new FbCommand(query, connect);
                    cmd.Parameters.AddWithValue("@keyValue", keyValue);
                    if (newKeyField2 != "")
                    {
                        cmd.Parameters.AddWithValue("@keyValue2", newKeyField2);
                    }
                    if (newKeyField3 != "")
                    {
                        cmd.Parameters.AddWithValue("@keyValue3", newKeyField3);
                    }
                    try
                    {
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first returned row is used; if none is returned value stays
                            // empty.
                            if (reader.Read())
                            {
                                if (blob)
                                {
                                    // A database null converts to an empty string, so this test
                                    // skips the byte cast for null or empty blobs.
                                    if (!String.IsNullOrEmpty(reader[0].ToString()))
                                    {
                                        byte[] BLOBData = (byte[])reader[0];
                                        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                                        // Blob bytes are decoded as UTF-8 text, which is how
                                        // ReadBlobText returns text stored in binary columns.
                                        value = encoding.GetString(BLOBData, 0, BLOBData.Length);
                                    }
                                }
                                else
                                {
                                    // The column is read by name, so fieldName must be a plain
                                    // column name as returned by the query.
                                    value = reader[fieldName].ToString();
                                }
                            }
                            reader.Close();
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            cmd.Dispose();
                    }
                    connect.Dispose();
                }
                // Only non-blob reads fill the caches, and only after a successful query, so a
                // failed read is retried next time.
                if (tableName.ToUpper() == "MATERIALS" && !blob)
                {
                    // Add is reached only after the cache miss above, using the same key format as
                    // the lookup.
                    Global.MatDataCache.Add(keyValue + "#" + fieldName + (language.HasValue ? "#" + language.Value : ""), value);
                }
                if (tableName.ToUpper() == "UNITS" && !blob)
                {
                    // Units are stored by indexer, so an existing entry for the same key is
                    // overwritten rather than duplicated.
                    UNITS.Units[keyValue + "#" + fieldName] = value;
                }
            }
            catch (SystemException ex)
            {
                // Any SystemException, including a failed open or query, is shown to the user and
                // the caller gets an empty string.
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
            return value;
        }

        public static string ReadBlobText(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            // Reads the column as a UTF-8 decoded blob and, unlike the other readers, never stores
            // the result in a cache.
            return ReadData(tableName, fieldName, keyValue, true, language);
        }

        public static string ReadString(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            return ReadData(tableName, fieldName, keyValue, false, language);
        }

        public static double ReadFloat(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            // Converts ReadData's string result with StrToFloatCC; an empty result from a missing
            // row or error goes through the same conversion.
            return ReadData(tableName, fieldName, keyValue, false, language).StrToFloatCC();
        }

        public static decimal ReadDecimal(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            // Goes through the same double conversion as ReadFloat and then to decimal, so the
            // value carries double precision.
            return Convert.ToDecimal(ReadData(tableName, fieldName, keyValue, false, language).StrToFloatCC());
        }

        public static int ReadInteger(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            return ReadData(tableName, fieldName, keyValue, false, language).StrToInt();
        }

        public static bool ReadBool(string tableName, string fieldName, string keyValue, LanguageSupport.Languages? language = null)
        {
            return ReadData(tableName, fieldName, keyValue, false, language).StrToBool();
        }

        //picture 
        public static System.Drawing.Image GetImage(string tableName, string fieldName, string where)
        {
            try
            {

                // A clause ending in '=' has no value to compare with, so no query is run.
                if (where.EndsWith("="))
                {
                    return null;
                }
                // The PictureBox only holds the decoded image until it is returned; if nothing is
                // loaded its Image stays null.
                PictureBox picture = new PictureBox();
                using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    connect.Open();
                    FbCommand cmd = new FbCommand(" SELECT " + fieldName + " FROM " + tableName + " WHERE " + where, connect);
                    try
                    {
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read() && !String.IsNullOrEmpty(reader[fieldName].ToString()))
                            {
                                byte[] BLOBData = (byte[])reader[fieldName];
                                System.IO.MemoryStream stream = new MemoryStream(BLOBData);
                                picture.Image = System.Drawing.Image.FromStream(stream);
                            }
                            reader.Close();
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                            cmd.Dispose();
                    }
                    connect.Dispose();
                }
                return picture.Image;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when key consists only of ASCII letters, digits, '.', '_' or '-', including
        /// the empty string; otherwise shows a localized message naming the key and returns false.
        /// </summary>
        public static bool IllegalCharacters(string key)
        {
            Regex reg = new Regex("^([a-zA-Z0-9._-]{0,})$");
            if (reg.IsMatch(key))
            {
                return true;
            }
            string Msg = LanguageSupport.LangSupp.Data.LoadString("Msg.IllegalCharacters", "Vpisana šifra {0} vsebuje nedovoljene znake. Dovoljeni so samo črke angleške abecede, številke in podčrtaj.");
            MessageBoxes.ShowInfo(string.Format(Msg, key));
            return false;
        }

        /// <summary>
        /// Lists the descriptions of auto-added extra materials (OEEM_AUTO not zero) for one order
        /// position, optionally with total quantity and unit, joined by ", " or by newlines.
        /// </summary>
        public static string GetExtraMatList(string orKey, string posKey, bool withQty, bool withMatNoOrder=false, bool multiline=false, int columns=0)
        {
            List<string> reader1 = new List<string>();
            using (var cmd = new FbConnection(Global.DB.ConnectionString))
            {
                cmd.Open();
                // The quantity sums extra-material quantity times element quantity times position
                // quantity, e.g. 2 per element, 3 elements and 4 positions give 24.
                string q = "SELECT SUM(OEEM_QTY * OE_QTY * OP_QTY) as QTY, OE_POS_KEY, OEEM_MAT_KEY, MAT_KEY2, MAT_DESC, MAT_W_UN, MAT_NO_ORDER " +
                    "FROM ORELEMEXTRAMAT " +
                    "join ORELEMENTS on OE_EL_ID = OEEM_EL_ID and OE_OR_KEY = OEEM_OR_KEY " +
                    "join ORPOSITIONS on OP_POS_KEY = OE_POS_KEY and OP_OR_KEY = OEEM_OR_KEY " +
                    "join MATERIALS on MAT_KEY = OEEM_MAT_KEY " +
                    "WHERE OEEM_OR_KEY = @orKey and OE_POS_KEY = @posKey and OEEM_AUTO <> 0 ";
                if (!withMatNoOrder)
                {
                    // Materials flagged MAT_NO_ORDER = 1 are left out unless withMatNoOrder is
                    // set.
                    q += "and MAT_NO_ORDER <> 1 ";
                }
                // Grouping by columns 2 to 7 gives one row per material within the position, with
                // QTY summed over its elements.
                q += "group by 2,3,4,5,6,7";

                using (FbCommand matE = new FbCommand(q, cmd))
                {
                    matE.Parameters.AddWithValue("@orKey", orKey);
                    matE.Parameters.AddWithValue("@posKey", posKey);
                    using (FbDataReader readerE = matE.ExecuteReader())
                    {
                        while (readerE.Read())
                        {
                            string str = readerE["MAT_DESC"].ToString();
                            if (withQty)
                            {
                                str += " - " + readerE["QTY"].ToString() + " " + readerE["MAT_W_UN"].ToString();
                            }
                            reader1.Add(str);
                        }
                        readerE.Close();
                    }
                }
                cmd.Dispose();
            }
            if (multiline)
            {
                // Columns split the multiline list into halves: with 5 entries Count / 2 is 2, so
                // column 1 gets the first 2 and column 2 the remaining 3; any other value returns
                // the whole list.
                if (columns == 1)
                {
                    return string.Join("\n", reader1.Take(reader1.Count / 2));
                }
                if (columns == 2)
                {
                    return string.Join("\n", reader1.Skip(reader1.Count / 2));
                }
                return string.Join("\n", reader1);
            }
            // Without multiline the entries are joined on one line separated by ", ", and an empty
            // result gives an empty string.
            return string.Join(", ", reader1);
        }

        /// <summary>
        /// Returns true when at least one row of table has keyField equal to keyValue; a null
        /// keyValue is matched as an empty string.
        /// </summary>
        public static bool RecordExists(string table, string keyField, string keyValue)
        {
            bool exists = false;
            using (FbConnection connect=new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                string sql = $"SELECT count(*) as COU FROM {table} WHERE {keyField} = @keyValue";
                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    cmd.Parameters.AddWithValue("@keyValue", keyValue ?? string.Empty);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read() && reader["COU"].ToString().StrToIntDef(0) > 0)
                        {
                            exists = true;
                        }
                        reader.Close();
                    }
                }
                connect.Dispose();
            }
            return exists;
        }

        /// <summary>
        /// Like the count-based overload but also reads descField of the first matching row into
        /// desc; when no row matches desc keeps the value the caller passed in.
        /// </summary>
        public static bool RecordExists(string table, string keyField, string keyValue, string descField, ref string desc)
        {
            bool exists = false;
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                string sql = $"SELECT {keyField}, {descField} FROM {table} WHERE {keyField} = @keyValue";
                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    cmd.Parameters.AddWithValue("@keyValue", keyValue ?? string.Empty);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            exists = true;
                            desc = reader[descField].ToString();
                        }
                        reader.Close();
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// Counts rows of table with an optional join clause and raw WHERE condition, using the
        /// caller's connection when given and opening it if it is not open.
        /// </summary>
        public static int Count(string table, FbConnection connect=null, string whereField=null, string innerJoin=null)
        {
            int c = 0;
            bool newConnection = false;
            try
            {
                if (connect is null)
                {
                    connect = new FbConnection(Global.DB.ConnectionString);
                    newConnection = true;
                }
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }
                string sql = "SELECT COUNT(*) FROM " + table;
                if (!string.IsNullOrEmpty(innerJoin))
                {
                    sql += " " + innerJoin;
                }
                if (!string.IsNullOrEmpty(whereField))
                {
                    sql += " WHERE " + whereField;
                }

                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            c = reader[0].ToString().StrToInt();
                        }
                        reader.Close();
                    }
                }
                // Only a connection created here is disposed; a caller-supplied one is left open
                // for further use.
                if (newConnection)
                {
                    connect.Dispose();
                }
            }
            catch (SystemException ex)
            {
                // On error the message is shown and the count read so far, normally 0, is
                // returned.
                MessageBoxes.ShowErrorException(ex);
            }
            return c;
        }
    }
}
