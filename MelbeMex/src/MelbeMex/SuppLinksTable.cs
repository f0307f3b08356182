/*
 * Turns serialized supplier-link settings into a three-column DataTable that maps a supplier's
 * field name to a target table and column. It then uses that table to add one typed Firebird
 * command parameter for a supplier value. GenerateSuppLinksTable and
 * GenerateSuppLinksTableMaterial build the mapping from two different line collections of the same
 * settings object. AddFiledWithValue looks a name up in that mapping, resolves the target column
 * and converts the value to the column's Firebird type, read from a TableSchema. The resolved
 * column name goes back through the ref field argument, so the mapping table is built first and
 * field is read after each call.
 */
using VelraLin;
using System;
using System.Data;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Holds no state; each member works only on its arguments and, for unit codes, on the global
    /// language setting.
    /// </summary>
    public  static class SuppLinksTable
    {
        /// <summary>
        /// Restricts a lookup in AddFiledWithValue to one target table: MatSupp filters on rows
        /// whose Table is 'MATSUPP', and Material filters on 'MATERIALS'.
        /// </summary>
        public enum Table
        {
            MatSupp,
            Material
        }

        /// <summary>
        /// Builds the mapping from the DataLine collection. Each line is split at '=' and only its
        /// second piece is kept, which is split at ';' into Table, Field and SuppField; for example
        /// 'k=MATSUPP;F1;S1' yields the row MATSUPP, F1, S1. A line lacking '=' or with fewer than
        /// three ';' pieces throws IndexOutOfRangeException.
        /// </summary>
        public static DataTable GenerateSuppLinksTable(string SuppLinks)
        {
            SettingsSuppLinks SettingsSuppLinks;
            SettingsSuppLinks = (SettingsSuppLinks)SettingsSuppLinks.DeSerialize(SuppLinks, typeof(SettingsSuppLinks));
            DataTable dataTbale = new DataTable();
            // Column order matters: AddFiledWithValue reads Field and SuppField by position, as
            // ItemArray[1] and ItemArray[2].
            dataTbale.Columns.Add(new DataColumn("Table", typeof(string)));
            dataTbale.Columns.Add(new DataColumn("Field", typeof(string)));
            dataTbale.Columns.Add(new DataColumn("SuppField", typeof(string)));

            // Rows are added only for non-empty input; otherwise the table comes back with its
            // three columns and no rows.
            if (!string.IsNullOrEmpty(SuppLinks))
            {
                foreach (string DataLine in SettingsSuppLinks.DataLine)
                {
                    string LinkField1 = "", LinkField2 = "";
                    LinkField1 = DataLine.Split('=')[0];
                    LinkField2 = DataLine.Split('=')[1].ToString();

                    DataRow row = dataTbale.NewRow();

                    row["Table"] = LinkField2.Split(';')[0].ToString();
                    row["Field"] = LinkField2.Split(';')[1].ToString();
                    row["SuppField"] = LinkField2.Split(';')[2].ToString();

                    dataTbale.Rows.Add(row);
                }
            }
            return dataTbale;

        }

        /// <summary>
        /// Uses the same parsing as GenerateSuppLinksTable, but reads the DataLineMaterial
        /// collection of the deserialized settings, so the material-side links get their own table.
        /// </summary>
        public static DataTable GenerateSuppLinksTableMaterial(string SuppLinks)
        {
            SettingsSuppLinks SettingsSuppLinks;
            SettingsSuppLinks = (SettingsSuppLinks)SettingsSuppLinks.DeSerialize(SuppLinks, typeof(SettingsSuppLinks));
            DataTable dataTbale = new DataTable();
            dataTbale.Columns.Add(new DataColumn("Table", typeof(string)));
            dataTbale.Columns.Add(new DataColumn("Field", typeof(string)));
            dataTbale.Columns.Add(new DataColumn("SuppField", typeof(string)));

            if (!string.IsNullOrEmpty(SuppLinks))
            {
                foreach (string DataLine in SettingsSuppLinks.DataLineMaterial)
                {
                    string LinkField1 = "", LinkField2 = "";
                    LinkField1 = DataLine.Split('=')[0];
                    LinkField2 = DataLine.Split('=')[1].ToString();

                    DataRow row = dataTbale.NewRow();

                    row["Table"] = LinkField2.Split(';')[0].ToString();
                    row["Field"] = LinkField2.Split(';')[1].ToString();
                    row["SuppField"] = LinkField2.Split(';')[2].ToString();

                    dataTbale.Rows.Add(row);
                }
            }
            return dataTbale;

        }
        public static void AddFiledWithValue(FbCommand cmd, string fields, string value, TableSchema shemaTable,
                                           System.Data.DataTable dataTable, Table table, ref string field, string suppKey, string valueGrupa,
                                            bool fieldColumn = false, 
                                              bool forceMatManufKey = false, string matKey="")
        {
            DataRow[] rows = null;
            // Single quotes are doubled so the name can sit inside a quoted DataTable.Select
            // literal; for example O'Brien becomes O''Brien. A null fields is treated as empty.
            string fieldsFilter = (fields ?? string.Empty).Replace("'", "''");
            // fieldColumn chooses whether fields is matched against the database column name
            // (Field) or the supplier's name (SuppField).
            if (fieldColumn)
            {
                if (table == Table.MatSupp)
                {
                    rows = dataTable.Select("Field = '" + fieldsFilter + "' and Table = 'MATSUPP'");
                }
                else
                {
                    rows = dataTable.Select("Field = '" + fieldsFilter + "' and Table = 'MATERIALS'");
                }
            }
            else
            {
                if (table == Table.MatSupp)
                {
                    rows = dataTable.Select("SuppField = '" + fieldsFilter + "' and Table = 'MATSUPP'");
                }
                else
                {
                    rows = dataTable.Select("SuppField = '" + fieldsFilter + "' and Table = 'MATERIALS'");
                }
            }

            // With no mapping, nothing is added and field keeps its incoming value.
            if (rows.Length == 0)
                return;

            // Only the first match is used when several rows map the same name.
            field = rows[0].ItemArray[1].ToString();

            // The schema's FbDbType for the resolved column picks the conversion; all floating and
            // exact decimal types go through StrToFloatCC.
            if (shemaTable[field].FbDbType == FbDbType.Double || shemaTable[field].FbDbType == FbDbType.Float ||
                shemaTable[field].FbDbType == FbDbType.Decimal || shemaTable[field].FbDbType == FbDbType.Numeric)
            {
                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = MtConvert.StrToFloatCC(value);
            }
            else if (shemaTable[field].FbDbType == FbDbType.Integer)
            {
                // Integer and SmallInt columns both convert through StrToInt.
                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = MtConvert.StrToInt(value);
            }
            else if (shemaTable[field].FbDbType == FbDbType.SmallInt)
            {
                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = MtConvert.StrToInt(value);
            }
            else
            {
                if (shemaTable[field].FbDbType == FbDbType.TimeStamp || shemaTable[field].FbDbType == FbDbType.Date ||
                    shemaTable[field].FbDbType == FbDbType.Time)
                {
                    // A null or empty date string is stored as database NULL rather than parsed.
                    // Non-empty text goes to Convert.ToDateTime, which throws FormatException if
                    // it cannot parse it.
                    if (string.IsNullOrEmpty(value))
                    {
                        cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = Convert.ToDateTime(value);
                    }
                }
                else
                {
                    // The three unit-of-measure columns get code translation: 'M' becomes 'M1',
                    // 'CENT' becomes 'CNT', 'STK' depends on the language, and anything else is
                    // truncated to the column size.
                    if (field == "MAT_W_UN" || field == "MAT_O_UN" || field == "MS_O_UN")
                    {

                        if (value == "M")
                        {
                            cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "M1";
                            return;
                        }

                        // 'STK' maps to 'KOS' for English, 'KOM' for Hrvatski and 'STK' for
                        // Deutsch. With any other language no branch matches, and control reaches
                        // the closing return of this block without adding a parameter.
                        if (value == "STK")
                        {
                            if (Global.Params.Language == Languages.English)
                            {
                                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "KOS";
                                return;
                            }

                            if (Global.Params.Language == Languages.Hrvatski)
                            {
                                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "KOM";
                                return;
                            }
                            if (Global.Params.Language == Languages.Deutsch)
                            {
                                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "STK";
                                return;
                            }
                        }
                        else
                        {
                            if (value == "CENT")
                            {
                                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "CNT";
                                return;
                            }
                            // StringExtension.Truncate limits the text to the schema's Size for
                            // this column.
                            cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = StringExtension.Truncate(value, shemaTable[field].Size);
                            return;
                        }
                        return;
                    }
                    
                    // Other string columns get the same 'CENT' and 'M' translations before the
                    // supplier-specific handling below.
                    if (value == "CENT")
                    {
                        cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "CNT";
                        return;
                    }

                    if (value == "M")
                    {
                        cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = "M1";
                        return;
                    }

                    // Only the STARMAN supplier key gets the MAT_MANUF_KEY handling; every other
                    // supplier stores the truncated text.
                    if (suppKey == "STARMAN")
                    {
                         // When forceMatManufKey is set, a value mapped straight to MAT_MANUF_KEY
                         // is dropped and field is cleared. The value mapped from the supplier
                         // name 'NAZIV 2', compared case-insensitively, fills @MAT_MANUF_KEY
                         // instead, cut to 25 characters.
                         if (forceMatManufKey == true)
                            {
                                if (field == "MAT_MANUF_KEY")
                                {
                                    field = string.Empty;
                                    return;
                                }
                                else if (rows[0].ItemArray[2].ToString().ToUpper() == "NAZIV 2")
                                {
                                    cmd.Parameters.Add("@MAT_MANUF_KEY", shemaTable["MAT_MANUF_KEY"].FbDbType).Value = StringExtension.Truncate(value, 25);
                                    // field reports MAT_MANUF_KEY_TMP while the parameter added is
                                    // @MAT_MANUF_KEY, so the two names differ on return.
                                    field = "MAT_MANUF_KEY_TMP";
                                    return;
                                }
                                else 
                                {
                                    cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = StringExtension.Truncate(value, shemaTable[field].Size);
                                    return;
                                }
                            }
                      
                            else
                            {
                                // Without forceMatManufKey, a seven-character value is kept as the
                                // manufacturer key only when valueGrupa starts with '5.' or '5,'.
                                // Otherwise the key is derived from matKey.
                                if (field == "MAT_MANUF_KEY")
                                {
                                    //ST_8725214 A-470KL
                                    if (value.Length == 7)
                                    {
                                        if
                                            (valueGrupa.StartsWith("5.") || valueGrupa.StartsWith("5,"))
                                        {
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = StringExtension.Truncate(value, shemaTable[field].Size);
                                                return;
                                            }
                                        }
                                    }

                                    // Both prefixes are removed wherever they appear, and only the
                                    // text before the first space is kept; for example 'BL_123 X'
                                    // becomes '123'.
                                    matKey = matKey.Replace("ST_", "").Replace("BL_", "");

                                    string[] mt = matKey.Split(' ');
                                    matKey = mt[0].ToString();

                                    // If matKey yields nothing, no parameter is added and field
                                    // stays MAT_MANUF_KEY.
                                    if (!string.IsNullOrEmpty(matKey))
                                    {
                                        cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = matKey;
                                        return;
                                    }


                                }
                                else
                                {
                                    // Other STARMAN columns are stored truncated to the schema
                                    // size, as for any supplier.
                                    cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = StringExtension.Truncate(value, shemaTable[field].Size);
                                    return;
                                }
                            }
                        }

                        else
                        {
                            cmd.Parameters.Add("@" + field, shemaTable[field].FbDbType).Value = StringExtension.Truncate(value, shemaTable[field].Size);
                        }
                    }
                }
            
        }
    }
}
