/*
 * Builds export files from one EXPORTS row. Export reads the settings through ExportSettings.Read,
 * builds a parameterised filter from the session, the selected list items and the layer flags,
 * puts it into the stored SQL with AddFilter and loads the rows with GetData. The rows are grouped
 * per material and cut into batches, and WriteFile renders each batch through ColumnValue and
 * Field into one text file, using one connection for all files. Names starting with Selco go to
 * SelcoQuickOpti before any file is written here. The other public helpers are shared by other
 * exports and prints, and each opens its own connection except GetMatArtId, which uses the
 * caller's.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Exports the element list of a session to a file as one EXPORTS row describes it, and holds
    /// the small data helpers the exports and prints share.
    /// An export's EXP_SQL reads LISTELEMENTS; the session, position, material, element and layer
    /// filters are put in place of its "1=1" (or added to its WHERE), and "2=2" is left for the
    /// per-material split. A result column whose name is a special function, e.g.
    /// "GetIsSandwich('D')", is filled per row by ExportSpecialFunctions.
    /// </summary>
    public static class ExportHelper
    {
        /// <summary>
        /// The settings of one export (one EXPORTS row).
        /// </summary>
        public class ExportSettings
        {
            /// <summary>
            /// These initial values hold only when Read was not called or found no row. Read copies
            /// the stored text as it is, even when empty, which is why FileName and WriteFile fall
            /// back to ".csv" and ";" for an empty extension or separator.
            /// </summary>
            public string ExportName = string.Empty;
            public string Sql = string.Empty;
            public string ExportPath = string.Empty;
            public string ExportExtension = ".csv";
            public string DataSeparator = ";";
            public string ExportFnameHyphen = "-";
            public string CultureInfo = string.Empty;
            public string CmdLine = string.Empty;
            public bool Header;
            public bool DoubleQuote;
            public bool SaveUtf;
            public bool RemoveSpaces;
            public bool SplitFileOnMaterials;
            /// <summary>
            /// int.MaxValue means one batch per material group. Read stores any limit of 0 or below
            /// this way, so a stored 0 never splits by row count.
            /// </summary>
            public int ExpSplitFileLimit = int.MaxValue;
            public bool FnameOrKey;
            public bool FnameOrOrderNr;
            public bool FnameOrSubj;
            public bool FnameOrCust;
            /// <summary>
            /// These flags are read by LayerFilter. With all of them false there is no LAY
            /// condition, but block rows are still excluded and only rows with AUTO above zero
            /// remain.
            /// </summary>
            public bool BselBase, BselEdge, BselSur, BselSo, BselConti, BselBlokEl, BselBlok, BselSoh;

            /// <summary>
            /// Reads the export called expName; false when there is none.
            /// </summary>
            public bool Read(string expName)
            {
                // Read uses its own connection, closed when it returns. The export name is passed
                // as a parameter and only the first matching row is used.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand("SELECT * FROM EXPORTS WHERE EXP_NAME = @EXP_NAME", conn))
                    {
                        cmd.Parameters.AddWithValue("@EXP_NAME", expName);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            // With no matching row, false is returned and every field keeps its
                            // initial value.
                            if (!dr.Read())
                                return false;
                            ExportName = expName;
                            Sql = dr["EXP_SQL"].ToString();
                            ExportPath = dr["EXP_PATH"].ToString();
                            ExportExtension = dr["EXP_EXTENSION"].ToString();
                            DataSeparator = dr["EXP_DATASEPARATOR"].ToString();
                            ExportFnameHyphen = dr["EXP_FNAME_HYPHEN"].ToString();
                            CultureInfo = dr["EXP_CULTUREINFO"].ToString();
                            CmdLine = dr["EXP_CMD_LINE"].ToString();
                            Header = MtConvert.StrToBool(dr["EXP_HEADER"].ToString());
                            DoubleQuote = MtConvert.StrToBool(dr["EXP_DOUBLE_QUOTE"].ToString());
                            SaveUtf = MtConvert.StrToBool(dr["EXP_SAVE_UTF"].ToString());
                            RemoveSpaces = MtConvert.StrToBool(dr["EXP_REMOVE_SPACES"].ToString());
                            SplitFileOnMaterials = MtConvert.StrToBool(dr["EXP_SPLITFILEONMATERIALS"].ToString());
                            int limit = MtConvert.StrToInt(dr["EXP_SPLIT_FILE_LIMIT"].ToString());
                            // For example, a stored limit of 500 stays 500, while 0 or a negative
                            // value becomes int.MaxValue.
                            ExpSplitFileLimit = limit > 0 ? limit : int.MaxValue;
                            FnameOrKey = MtConvert.StrToBool(dr["EXP_FNAME_OR_KEY"].ToString());
                            FnameOrOrderNr = MtConvert.StrToBool(dr["EXP_FNAME_OR_ORDER_NR"].ToString());
                            FnameOrSubj = MtConvert.StrToBool(dr["EXP_FNAME_OR_SUBJ"].ToString());
                            FnameOrCust = MtConvert.StrToBool(dr["EXP_FNAME_OR_CUST"].ToString());
                            BselBase = MtConvert.StrToBool(dr["EXP_BSEL_BASE"].ToString());
                            BselEdge = MtConvert.StrToBool(dr["EXP_BSEL_EDGE"].ToString());
                            BselSur = MtConvert.StrToBool(dr["EXP_BSEL_SUR"].ToString());
                            BselSo = MtConvert.StrToBool(dr["EXP_BSEL_SO"].ToString());
                            BselConti = MtConvert.StrToBool(dr["EXP_BSEL_CONTI"].ToString());
                            BselBlokEl = MtConvert.StrToBool(dr["EXP_BSEL_BLOK_EL"].ToString());
                            BselBlok = MtConvert.StrToBool(dr["EXP_BSEL_BLOK"].ToString());
                            BselSoh = MtConvert.StrToBool(dr["EXP_BSEL_SOH"].ToString());
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs export expName for order orKey and session sessionId over the selected positions,
        /// materials and elements (none or all selected means no filter), asks for the file name
        /// unless silent, writes the file(s) and runs the export's command line on each.
        /// </summary>
        public static void Export(string expName, string orKey, int sessionId, SaveFileDialog saveFileDialog, ListBox lBoxExport,
            PlanlesListView listBoxPosition, PlanlesListView listBoxMaterials, PlanlesListView listBoxElements, bool silent)
        {
            // Only SystemException is caught here and shown to the user; files written before a
            // failure stay in place.
            try
            {
                var settings = new ExportSettings();
                // A missing EXPORTS row ends the export with an info message and nothing written.
                if (!settings.Read(expName))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NotExistExport", "Na voljo ni izvozov!"));
                    return;
                }

                // parameters collects every value the filter refers to: @SESSION_ID here and one
                // entry per selected list item from ListFilter. The same dictionary must reach
                // GetData or SelcoQuickOpti, or the statement has unbound names.
                var parameters = new Dictionary<string, object> { { "@SESSION_ID", sessionId } };
                // Every part begins with " AND ", so the filter needs a condition before it.
                // AddFilter provides one, either the statement's own 1=1 or a WHERE 1=1 that it
                // inserts.
                string filter = " AND SESSION_ID = @SESSION_ID"
                    + ListFilter(listBoxPosition, "POS_KEY", parameters)
                    + ListFilter(listBoxMaterials, "MAT1_KEY", parameters)
                    + ListFilter(listBoxElements, "EL_KEY", parameters)
                    + LayerFilter(settings);
                string statement = AddFilter(settings.Sql, filter);

                // The default path is ExportPath joined with FileName's result. When no dialog is
                // shown (silent, or no dialog passed), this path is used as it is.
                string filePath = Path.Combine(settings.ExportPath, FileName(settings, orKey));
                if (!silent && saveFileDialog != null)
                {
                    saveFileDialog.InitialDirectory = settings.ExportPath;
                    saveFileDialog.FileName = Path.GetFileName(filePath);
                    // Cancelling the dialog ends the export before any query runs.
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        return;
                    filePath = saveFileDialog.FileName;
                }

                // Exports whose name starts with Selco, in any case, pass the statement (still
                // holding AND 2=2) and its parameters to SelcoQuickOpti. No command line or
                // success message follows from here.
                if (expName.StartsWith("Selco", StringComparison.OrdinalIgnoreCase))
                {
                    SelcoQuickOpti.Export(settings, statement, filePath, sessionId, parameters);
                    return;
                }

                bool error = false;
                // AND 2=2 is dropped so one query returns all materials; the split by material
                // happens in memory below. When error is set, GetData has already shown the
                // message, so the export just stops.
                DataTable dt = GetData(statement.Replace("AND 2=2", ""), ref error, parameters);
                if (error)
                    return;

                // SetNadPZ is called once, before any row is written, so the special functions in
                // ColumnValue all run after it.
                ExportSpecialFunctions.SetNadPZ();
                var files = new List<string>();
                // With SplitFileOnMaterials set and a MAT1_KEY column present, rows are grouped by
                // their MAT1_KEY text in order of first appearance. Otherwise all rows form one
                // group with an empty key, which adds nothing to the file name.
                var groups = settings.SplitFileOnMaterials && dt.Columns.Contains("MAT1_KEY")
                    ? dt.Rows.Cast<DataRow>().GroupBy(r => r["MAT1_KEY"].ToString()).Select(g => new { Key = g.Key, Rows = g.ToList() })
                    : new[] { new { Key = string.Empty, Rows = dt.Rows.Cast<DataRow>().ToList() } };

                // One connection serves every WriteFile call, so the per-row special functions do
                // not each open their own.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    foreach (var group in groups)
                    {
                        // Numbering restarts for each group: the first batch keeps the base name,
                        // and later batches get _2, _3 and so on.
                        int batchNr = 1;
                        foreach (var batch in group.Rows.Partition(settings.ExpSplitFileLimit))
                        {
                            string path = filePath;
                            string dir = Path.GetDirectoryName(path);
                            string name = Path.GetFileNameWithoutExtension(path);
                            if (!string.IsNullOrEmpty(group.Key))
                                name += settings.ExportFnameHyphen + group.Key;
                            if (batchNr > 1)
                                name += "_" + batchNr;
                            // For example, path Exp.csv with hyphen "-", group key M1 and the
                            // second batch gives Exp-M1_2.csv in the same folder.
                            path = Path.Combine(dir, name + Path.GetExtension(filePath));
                            WriteFile(settings, dt.Columns, batch.ToList(), path, conn);
                            files.Add(path);
                            batchNr++;
                        }
                    }
                }

                // The command line is started once per written file, with the path in double
                // quotes. Process.Start does not wait for the program to finish.
                if (!string.IsNullOrEmpty(settings.CmdLine))
                {
                    foreach (string file in files)
                        Process.Start(settings.CmdLine, "\"" + file + "\"");
                }

                // Silent runs show neither the save dialog nor this list of created files.
                if (!silent)
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccessfulCreateFile", "Uspešno ustvarjena datoteka:") + Environment.NewLine + string.Join(Environment.NewLine, files));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The default file name: the order's key, number, subject and customer as the export
        /// asks, joined by the export's hyphen, with the export's extension.
        /// </summary>
        private static string FileName(ExportSettings settings, string orKey)
        {
            // Order values are added only when the export asks for them and the column exists. An
            // empty orKey, or an order that is not found, leaves parts empty.
            var parts = new List<string>();
            bool error = false;
            // A failed lookup has already shown its error and returns an empty table, so the name
            // falls back to ExportName.
            DataTable order = string.IsNullOrEmpty(orKey) ? null : GetOrderData(orKey, ref error);
            if (order != null && order.Rows.Count > 0)
            {
                DataRow row = order.Rows[0];
                if (settings.FnameOrKey) parts.Add(orKey);
                if (settings.FnameOrOrderNr && order.Columns.Contains("OR_ORDER_NR")) parts.Add(row["OR_ORDER_NR"].ToString());
                if (settings.FnameOrSubj && order.Columns.Contains("OR_SUBJ")) parts.Add(row["OR_SUBJ"].ToString());
                if (settings.FnameOrCust && order.Columns.Contains("OR_CUST")) parts.Add(row["OR_CUST"].ToString());
            }
            if (parts.Count == 0)
                parts.Add(settings.ExportName);

            // Empty values are skipped before joining. For example, key A12, an empty order number
            // and customer C7 with hyphen "-" give A12-C7. Characters not allowed in file names
            // are then removed.
            string name = string.Join(settings.ExportFnameHyphen, parts.Where(p => !string.IsNullOrEmpty(p)));
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c.ToString(), "");
            // Path.ChangeExtension takes the extension with or without its dot, so a stored csv
            // and a stored .csv both give name.csv.
            string extension = string.IsNullOrEmpty(settings.ExportExtension) ? ".csv" : settings.ExportExtension;
            return Path.ChangeExtension(name, extension);
        }

        /// <summary>
        /// Renders the rows into one text file at path, overwriting any existing file. The whole
        /// text is built in memory and written in one call, as UTF-8 with a byte-order mark when
        /// SaveUtf is set, otherwise in Encoding.Default. conn is passed on to the special
        /// functions and must be open.
        /// </summary>
        private static void WriteFile(ExportSettings settings, DataColumnCollection columns, List<DataRow> rows, string path, FbConnection conn)
        {
            // A culture name such as de-DE sets the number format. An unknown name throws
            // CultureNotFoundException, which is a SystemException and is caught in Export.
            CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            if (!string.IsNullOrEmpty(settings.CultureInfo))
                culture = new CultureInfo(settings.CultureInfo);
            string separator = string.IsNullOrEmpty(settings.DataSeparator) ? ";" : settings.DataSeparator;

            var sb = new StringBuilder();
            // Header names also go through Field, so quoting and space removal apply to them as to
            // values. A special-function column's header is its full function text.
            if (settings.Header)
                sb.AppendLine(string.Join(separator, columns.Cast<DataColumn>().Select(c => Field(settings, c.ColumnName))));

            foreach (DataRow row in rows)
            {
                var values = new List<string>();
                foreach (DataColumn column in columns)
                {
                    string value = ColumnValue(settings, column, row, conn, culture);
                    values.Add(Field(settings, value));
                }
                sb.AppendLine(string.Join(separator, values));
            }

            File.WriteAllText(path, sb.ToString(), settings.SaveUtf ? Encoding.UTF8 : Encoding.Default);
        }

        private static string Field(ExportSettings settings, string value)
        {
            // Spaces are removed before quoting, and inner double quotes are doubled. For example,
            // the value a "b becomes "a ""b", or "a""b" when RemoveSpaces is set.
            if (settings.RemoveSpaces)
                value = value.Replace(" ", "");
            return settings.DoubleQuote ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        /// <summary>
        /// A column named after a special function is computed for the row; numbers are written in
        /// the export's culture; edge thicknesses go through GetNewValue.
        /// </summary>
        private static string ColumnValue(ExportSettings settings, DataColumn column, DataRow row, FbConnection conn, CultureInfo culture)
        {
            string name = column.ColumnName;
            // func is the text before the first '(', trimmed; for example "GetIsSandwich('D')"
            // gives GetIsSandwich. Plain column names give an empty string and match no case. Most
            // functions receive the whole column name, including its arguments.
            string func = name.Contains("(") ? name.Substring(0, name.IndexOf('(')).Trim() : string.Empty;
            switch (func)
            {
                case "GetMatData": return ExportSpecialFunctions.GetMatData(name, row, conn);
                case "GetElemData": return ExportSpecialFunctions.GetElemData(name, row, conn);
                case "ConditionalKey2": return ExportSpecialFunctions.ConditionalKey2(name, row, conn);
                case "ConditionalShortDesc": return ExportSpecialFunctions.ConditionalShortDesc(name, row, conn);
                case "GetIsSandwich": return ExportSpecialFunctions.GetIsSandwich(name, row);
                case "GetSuppliersArtikel": return ExportSpecialFunctions.GetSuppliersArtikel(name, row, conn);
                case "GetMarkSandwich": return ExportSpecialFunctions.GetMarkSandwich(name, row);
                case "GetConditionalLenWidElem": return ExportSpecialFunctions.GetConditionalLenWidElem(row);
                case "GetLenWidElem": return ExportSpecialFunctions.GetLenWidElem(row);
                case "GetConditionalCncName": return ExportSpecialFunctions.GetConditionalCncName(row, name);
                case "GetCncFileWithPath": return ExportSpecialFunctions.GetCncFileWithPath(name, row, conn);
                case "GetPictureFilename": return ExportSpecialFunctions.GetPictureFilename(name, row);
                case "GetCadFileName": return ExportSpecialFunctions.GetCadFileName(row);
                case "GetCustomer": return ExportSpecialFunctions.GetCustomer(row, conn);
                case "GetEdgeAABB": return ExportSpecialFunctions.GetEdgeAABB(row);
                case "GetFormatDimProdLine": return ExportSpecialFunctions.GetFormatDimProdLine(row);
                case "GetOrderMatSuppNr": return ExportSpecialFunctions.GetOrderMatSuppNr(name);
                // Only GetMargin's result is formatted with the export culture; the other
                // functions' text is used as it is.
                case "GetMargin": return ExportSpecialFunctions.GetMargin(row, name).ToString(culture);
            }

            // A DBNull value becomes an empty string. Double, decimal and float values go through
            // decimal, so 12.5 under de-DE is written as 12,5.
            object value = row[column];
            string text;
            if (value is double || value is decimal || value is float)
                text = Convert.ToDecimal(value).ToString(culture);
            else
                text = value.ToString();

            // The four thickness columns are passed to GetNewValue with the export name and the
            // row's MAT1_KEY, or null when the result has no such column.
            if (name == "EF_THK" || name == "EB_THK" || name == "EL_THK" || name == "ER_THK")
                text = ExportSpecialFunctions.GetNewValue(settings.ExportName, text, row.Table.Columns.Contains("MAT1_KEY") ? row["MAT1_KEY"].ToString() : null, row, name);
            return text;
        }

        /// <summary>
        /// " AND field IN (@field0, ...)" for the selected items of a list, their texts added to
        /// parameters; empty when none, all or (as GetSelectedDataStr) over 1500 are selected.
        /// </summary>
        private static string ListFilter(PlanlesListView list, string field, Dictionary<string, object> parameters)
        {
            if (list == null || list.SelectedItems.Count == 0 || list.SelectedItems.Count == list.Items.Count || list.SelectedItems.Count > 1500)
                return string.Empty;
            var names = new List<string>();
            foreach (ListViewItem item in list.SelectedItems)
            {
                // Each parameter name is the field plus a running index, such as @POS_KEY0 and
                // @POS_KEY1. The field prefix keeps the three lists from overwriting one another
                // in the shared dictionary.
                names.Add("@" + field + names.Count);
                parameters[names[names.Count - 1]] = item.Text ?? string.Empty;
            }
            // For example, two selected positions give " AND POS_KEY IN (@POS_KEY0, @POS_KEY1) ".
            return " AND " + field + " IN (" + string.Join(", ", names) + ") ";
        }

        /// <summary>
        /// The layer and block filter of the export, as the workshop prints build it.
        /// </summary>
        private static string LayerFilter(ExportSettings s)
        {
            // Each flag adds a fixed set of LAY codes as one list entry.
            var layers = new List<string>();
            if (s.BselBase) layers.Add("'GR', 'G2'");
            if (s.BselEdge) layers.Add("'KV', 'KH', 'KL', 'KR'");
            if (s.BselSur) layers.Add("'OV', 'OH', 'LV', 'LH', 'OV2', 'OH2'");
            if (s.BselSo) layers.Add("'SO'");
            if (s.BselConti) layers.Add("'ND'");

            string filter = string.Empty;
            // Choosing all five groups adds no LAY condition, the same as choosing none.
            if (layers.Count > 0 && layers.Count < 5)
                filter += " AND LAY IN (" + string.Join(", ", layers) + ") ";
            // With neither block flag, only rows with both block ids empty remain. BselBlok alone
            // also allows rows with BLOK_ID set and no BLOK_ELEM_ID. BselBlokEl alone also allows
            // rows with both ids set. With both flags there is no block condition.
            if (!s.BselBlokEl && !s.BselBlok)
                filter += " AND BLOK_ELEM_ID = '' AND BLOK_ID = '' ";
            else if (!s.BselBlokEl && s.BselBlok)
                filter += " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID = '' AND BLOK_ID <> '')) ";
            else if (s.BselBlokEl && !s.BselBlok)
                filter += " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) ";
            // Without BselSoh, only rows with AUTO above zero are exported.
            if (!s.BselSoh)
                filter += " AND AUTO > 0 ";
            return filter;
        }

        /// <summary>
        /// Puts the filter after the statement's "1=1", or else into its WHERE (added when
        /// missing) before GROUP BY or ORDER BY.
        /// </summary>
        private static string AddFilter(string sql, string filter)
        {
            // This is an ordinal, case-sensitive search for the first 1=1, and the filter goes
            // right after it. For example, "... WHERE 1=1 ORDER BY X" becomes "... WHERE 1=1 AND
            // SESSION_ID = @SESSION_ID ORDER BY X".
            int i = sql.IndexOf("1=1", StringComparison.Ordinal);
            if (i >= 0)
                return sql.Insert(i + 3, filter);

            string upper = sql.ToUpper();
            // GROUP BY is searched before ORDER BY, so the filter lands ahead of both; when
            // neither is present it goes at the end.
            int end = upper.IndexOf("GROUP BY", StringComparison.Ordinal);
            if (end < 0)
                end = upper.IndexOf("ORDER BY", StringComparison.Ordinal);
            if (end < 0)
                end = sql.Length;
            string head = sql.Substring(0, end);
            // If the part before has no " WHERE " (with spaces, in any case), WHERE 1=1 is added
            // so that the filter's leading AND has a condition to follow.
            string where = head.ToUpper().Contains(" WHERE ") ? filter : " WHERE 1=1 " + filter;
            return head + where + " " + sql.Substring(end);
        }

        /// <summary>
        /// The arguments of a function text such as "Func('D', MAT1_QTY)": trimmed, without their
        /// single quotes; empty when there are no brackets.
        /// </summary>
        public static List<string> GetArguments(string func)
        {
            var args = new List<string>();
            int start = func.IndexOf('(');
            int end = func.LastIndexOf(')');
            if (start < 0 || end <= start)
                return args;
            // The text between the first '(' and the last ')' is split at every comma. For
            // example, "Func('D', MAT1_QTY)" gives D and MAT1_QTY.
            foreach (string arg in func.Substring(start + 1, end - start - 1).Split(','))
                args.Add(arg.Trim().Trim('\''));
            return args;
        }

        /// <summary>
        /// The last length characters of text (all of it when shorter).
        /// </summary>
        public static string RightString(string text, int length)
        {
            // For example, ("ABCDE", 2) gives DE, and a negative length gives an empty string.
            if (length >= text.Length)
                return text;
            return text.Substring(text.Length - Math.Max(length, 0));
        }

        /// <summary>
        /// Removes every double quote from the file.
        /// </summary>
        public static void RemoveDoubleQuote(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            Encoding encoding;
            string text;
            // The reader detects a byte-order mark and otherwise uses Encoding.Default.
            // CurrentEncoding is read after ReadToEnd so it holds the detected encoding, and the
            // file is written back in that encoding.
            using (var reader = new StreamReader(fileName, Encoding.Default, true))
            {
                text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            File.WriteAllText(fileName, text.Replace("\"", ""), encoding);
        }

        /// <summary>
        /// Splits a list file into one file per value of its first column (name_value.ext), each
        /// starting with the header line; returns the new files.
        /// </summary>
        public static List<string> SplitFile(string fileName)
        {
            var files = new List<string>();
            string[] lines = File.ReadAllLines(fileName, Encoding.Default);
            // A file with fewer than two lines (no data below the header) produces no files.
            if (lines.Length < 2)
                return files;

            string header = lines[0];
            // The separator is guessed from the header: ';' first, then tab, then ','.
            char separator = header.Contains(";") ? ';' : header.Contains("\t") ? '\t' : ',';
            string dir = Path.GetDirectoryName(fileName);
            string name = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);

            // Empty lines are skipped, and the groups keep the order in which each first-column
            // value first appears.
            foreach (var group in lines.Skip(1).Where(l => l.Length > 0).GroupBy(l => l.Split(separator)[0]))
            {
                string key = group.Key;
                foreach (char c in Path.GetInvalidFileNameChars())
                    key = key.Replace(c.ToString(), "");
                // For example, list.csv with first values A and B gives list_A.csv and list_B.csv,
                // overwriting any existing files.
                string file = Path.Combine(dir, name + "_" + key + extension);
                File.WriteAllLines(file, new[] { header }.Concat(group), Encoding.Default);
                files.Add(file);
            }
            return files;
        }

        /// <summary>
        /// The rows of a query; on an error shows it, sets error and returns an empty table.
        /// </summary>
        public static DataTable GetData(string sql, ref bool error, IDictionary<string, object> parameters = null)
        {
            // Each call opens its own connection. error is only ever set to true, never reset, so
            // callers pass false and check it afterwards.
            var dt = new DataTable();
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (var da = new FbDataAdapter(AddParameters(new FbCommand(sql, conn), parameters)))
                        da.Fill(dt);
                }
            }
            catch (SystemException ex)
            {
                error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return dt;
        }

        /// <summary>
        /// Adds the statement's values (named as in the statement) to the command.
        /// </summary>
        public static FbCommand AddParameters(FbCommand command, IDictionary<string, object> parameters)
        {
            // Returns the same command so it can be built inline; a null dictionary adds nothing.
            if (parameters != null)
                foreach (var p in parameters)
                    command.Parameters.AddWithValue(p.Key, p.Value);
            return command;
        }

        /// <summary>
        /// The order with its customer's data.
        /// </summary>
        public static DataTable GetOrderData(string orKey, ref bool error)
        {
            var dt = new DataTable();
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    // The LEFT JOIN keeps the order row even when OR_CUST matches no customer; the
                    // customer columns are then null. FileName reads OR_ORDER_NR, OR_SUBJ and
                    // OR_CUST from this result.
                    using (FbCommand cmd = new FbCommand("SELECT * FROM ORDERS LEFT JOIN CUSTOMERS ON CUSTOMERS.CUST_KEY = ORDERS.OR_CUST WHERE OR_KEY = @OR_KEY", conn))
                    {
                        cmd.Parameters.AddWithValue("@OR_KEY", orKey);
                        using (var da = new FbDataAdapter(cmd))
                            da.Fill(dt);
                    }
                }
            }
            catch (SystemException ex)
            {
                error = true;
                MessageBoxes.ShowErrorException(ex);
            }
            return dt;
        }

        /// <summary>
        /// The names of the order's offer maker and leader, and the phone of the customer's first
        /// contact.
        /// </summary>
        public static void GetAddData(string workOffer, string workLeader, string cust, ref string workOffName, ref string leaderName, ref string phone)
        {
            // An empty worker key gives an empty name without a lookup.
            workOffName = string.IsNullOrEmpty(workOffer) ? string.Empty : WORKERS.GetName(workOffer);
            leaderName = string.IsNullOrEmpty(workLeader) ? string.Empty : WORKERS.GetName(workLeader);
            // All three ref values are set, even when cust is empty.
            phone = string.Empty;
            if (string.IsNullOrEmpty(cust))
                return;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                // The first contact is the one with the lowest CUCO_ID. A missing row or a null
                // phone leaves phone empty.
                using (FbCommand cmd = new FbCommand("SELECT FIRST 1 CUCO_PHONE FROM CUSTCONTACTS WHERE CUCO_CUST_KEY = @CUST ORDER BY CUCO_ID", conn))
                {
                    cmd.Parameters.AddWithValue("@CUST", cust);
                    object value = cmd.ExecuteScalar();
                    if (value != null && value != DBNull.Value)
                        phone = value.ToString();
                }
            }
        }

        /// <summary>
        /// The MA_ID of the material type called name, as text; empty when there is none.
        /// </summary>
        public static string GetMatArtId(string name, FbConnection conn)
        {
            // This runs on the caller's connection, which must already be open. When several types
            // share the description, only the first match counts.
            using (FbCommand cmd = new FbCommand("SELECT FIRST 1 MA_ID FROM MATART WHERE MA_DESC = @MA_DESC", conn))
            {
                cmd.Parameters.AddWithValue("@MA_DESC", name);
                object value = cmd.ExecuteScalar();
                return value == null || value == DBNull.Value ? string.Empty : value.ToString();
            }
        }
    }
}
