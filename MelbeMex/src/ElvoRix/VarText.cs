/*
 * Fills and tags variable texts: text blocks with fVar set to MR_VARTEXT whose first string is a
 * label naming where their value comes from. SetText takes the current sheet and calls GetText,
 * which collects those blocks into the shared varTextList. GetText also builds a label-to-value
 * map from the order row, the user name, the layout name or each block's stored text. A dialog
 * edits the map, and WriteTextToMegaCAD writes each value back into every block with that label.
 * WriteTextToMegaCAD walks varTextList, so GetText must run first. AddText works only in an open
 * macro file and turns a clicked text into such a block labelled with an order field name.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElvoRix
{
    public static class VarText
    {
        /// <summary>
        /// Blocks found by the latest GetText call. The list is replaced on each call and is null
        /// before the first one.
        /// </summary>
        private static List<CMegaEntity> varTextList;

        /// <summary>
        /// Order query without a WHERE clause; GetOrderData appends one. Each selected column or
        /// alias, such as WORK_LEADER_NAME1 from a subquery, can serve as a label. The left outer
        /// joins keep an order that has no project or customer, and those columns come back DBNull,
        /// which GetText turns into empty text.
        /// </summary>
        private static string selectOrderSQL = " SELECT OR_KEY, OR_ORDER_NR, OR_PROJECT, PR_DESC, OR_SUBJ, OR_COMMENT, OR_CUST, CUST_NAME1,  CUST_NAME2, OR_DATE_OFF, OR_DATE_OR, OR_WORK_LEADER,  (Select WORK_NAME1 from WORKERS where WORK_KEY = OR_WORK_LEADER) as WORK_LEADER_NAME1,  OR_WORK_OFFER,  (Select WORK_NAME1 from WORKERS where WORK_KEY = OR_WORK_OFFER) as WORK_OFFER_NAME1,  OR_DATE_DEL_TERM,  OR_MEMO_CUST, OR_MEMO_PROD,  OR_CUSTOM01, OR_CUSTOM02, OR_CUSTOM03, OR_CUSTOM04, OR_CUSTOM05, OR_CUSTOM06,  OR_CUSTOM07, OR_CUSTOM08, OR_CUSTOM09, OR_CUSTOM10, OR_CUSTOM11, OR_CUSTOM12, OR_CUSTOM13, OR_CUSTOM14, OR_CUSTOM15, OR_CAD_FILE from ORDERS  left outer join PROJECTS on PR_KEY = OR_PROJECT  left outer join CUSTOMERS on CUST_KEY = OR_CUST ";

        /// <summary>
        /// Does nothing when there is no current sheet. The dialog reopens after any result other
        /// than Cancel or OK. Yes lets the user click a drawing view and puts its scale into the
        /// form. OK writes the values, calls Savecount and stops. Cancel stops without writing.
        /// </summary>
        public static void SetText()
        {
            var layout = Megacad.Call.GetCurrentSheet();
            if (layout == null)
            {
                return;
            }

            // The sheet's sid becomes layID in GetText, where it replaces the "xx" placeholder.
            using (FormVarText form = new FormVarText(layout.sid, GetText(layout.sid, layout.name)))
            {
                while (form.ShowDialog() != DialogResult.Cancel)
                {
                    if (form.DialogResult == DialogResult.OK)
                    {
                        WriteTextToMegaCAD(form.Dictionary);
                        Megacad.Savecount();
                        break;
                    }
                    else if (form.DialogResult == DialogResult.Yes)
                    {
                        CMegaDview dview = Megacad.Call.ClickEntity(MegaTypeFlags.MR_DRWVIEW, false) as CMegaDview;
                        if (dview != null)
                        {
                            // A factor of 1 or more is shown as 1:fac, a smaller one as its
                            // inverse followed by :1. Example: fac 5 gives 1:5 and fac 0.5 gives
                            // 2:1, with numbers rendered by FormatUni(1). If no view is clicked,
                            // Merilo keeps its old text.
                            if (dview.fac >= 1.0)
                            {
                                form.Merilo = "1:" + dview.fac.FormatUni(1);
                            }
                            else
                            {
                                form.Merilo = (1.0 / dview.fac).FormatUni(1) + ":1";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vpiše besedila iz slovarja v megacad dokument
        /// </summary>
        public static void WriteTextToMegaCAD(Dictionary<string, string> dic)
        {
            // Every block in varTextList needs its label as a key in dic, or the indexer throws
            // KeyNotFoundException. GetText stores each label once, so all blocks sharing a label
            // receive the same value. A blank or whitespace value is written as "#".
            foreach (var occ in varTextList)
            {
                var label = (occ as CMegaTextBlock).astr[0];
                var value = dic[label];
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = "#";
                }

                // Only CRLF splits the value; a lone newline stays inside one line. For example,
                // "A\r\nB" gives astr {label, "A", "B"}.
                if (value.Contains("\r\n"))
                {
                    // odloči se za več vrstičen vpis
                    var strArr = value.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    var astr = (occ as CMegaTextBlock).astr;
                    // Array.Resize copies into a new array, so the result must be assigned back.
                    // The resize keeps the label at index 0 and drops any old lines beyond the new
                    // count.
                    Array.Resize(ref astr, strArr.Length + 1);
                    for (int i = 1; i <= strArr.Length; i++)
                    {
                        astr[i] = strArr[i - 1];
                    }

                    (occ as CMegaTextBlock).astr = astr;
                }
                else
                {
                    // The label and the one line: lines of an earlier multi-line value go.
                    (occ as CMegaTextBlock).astr = new[] { label, value };
                }

                occ.ExChangeEntity();
            }
        }

        /// <summary>
        /// Rebuilds varTextList from all text entities in the document and resolves each block's
        /// label to one value. Order columns are checked before USER and LAYOUT, so a column with
        /// either name would win over those special labels.
        /// </summary>
        public static Dictionary<string, string> GetText(uint layID, string layoutName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // dobi vsa besedila z lastnostjo parametrike
            EntityList typEntList = new EntityList();
            typEntList.Filter = MegaTypeFlags.BASE_TEXT;
            typEntList.EntityLoop();
            // The ?. makes a non-block text give null, which never equals MR_VARTEXT, so plain
            // text lines are left out.
            varTextList = typEntList.Items.Where(ent => (ent as CMegaTextBlock)?.fVar == TextParametricFlags.MR_VARTEXT).ToList();

            // The key comes from Global.Mgt.Offer; GetOrderData substitutes a placeholder key when
            // it is empty.
            var dt = GetOrderData(Global.Mgt.Offer);
            string value;
            foreach (var occ in varTextList)
            {
                object valObj;
                byte[] data;
                // astr[0] is the label, and the fallback branch also reads astr[1], so each marked
                // block needs at least two strings.
                string label = (occ as CMegaTextBlock).astr[0];
                // Only the first row is used. With no matching order, FirstOrDefault returns null
                // and the label gets empty text.
                if (dt.Columns.Contains(label))
                {
                    // vstavimo vrednost iz baze - prvega zapisa
                    valObj = dt.Rows.Cast<DataRow>().Select(row => row[label]).FirstOrDefault();
                    if (valObj == DBNull.Value || valObj == null)
                    {
                        value = string.Empty;
                    }
                    else if (valObj is DateTime)
                    {
                        DateTime dt1 = Convert.ToDateTime(valObj);
                        // The custom format puts dots between two-digit day, two-digit month and
                        // four-digit year, whatever the current culture.
                        value = dt1.ToString("dd.MM.yyyy");
                    }
                    else if (valObj.GetType().Name == "Byte[]")
                    {
                        // pretvori bloby (LEGEND v naročilu)
                        data = (byte[])valObj;
                        value = Encoding.UTF8.GetString(data, 0, data.Length);
                    }
                    else
                    {
                        // Other values use ToString, which formats numbers by the current culture.
                        value = valObj.ToString();
                    }
                }
                else if (label == "USER")
                {
                    value = Global.SettingsMTpro.User;
                }
                else if (label == "LAYOUT")
                {
                    value = layoutName;
                }
                else
                {
                    // Any other label keeps the block's stored text, with two placeholders
                    // replaced: "##.##.####" becomes today's date in the short date format of the
                    // current culture, and "xx" becomes layID.
                    value = (occ as CMegaTextBlock).astr[1];

                    if (value == "##.##.####")
                    {
                        value = DateTime.Today.ToShortDateString();
                    }
                    else if (value == "xx")
                    {
                        value = layID.ToString();
                    }
                }

                // Duplicate labels keep the value from the first block that carries them.
                if (!dic.ContainsKey(label))
                {
                    dic.Add(label, value);
                }
            }

            return dic;
        }

        /// <summary>
        /// Runs only when a .mac macro is open. The field list repeats until it is closed with
        /// anything but OK. Each time a field is chosen, the user clicks one text, which becomes an
        /// MR_VARTEXT block with the field name as label and its current text as stored value, and
        /// Savecount is called.
        /// </summary>
        public static void AddText()
        {
            if (!IsMacroFile())
            {
                MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.WorkOnOpenMacro", "Vpis deluje pri odprtem makru, ne risbi!"));
                return;
            }

            using (FormNewCombobox form = new FormNewCombobox())
            {
                form.Source = GetOrderFields();
                while (form.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(form.SelectedText))
                    {
                        Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.AddTextToList", "Dodajanje teksta v seznam"));
                        Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.Text", "Tekst"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

                        var entity = Megacad.Call.ClickEntity(MegaTypeFlags.BASE_TEXT | MegaTypeFlags.SINGLE, false);
                        if (entity is CMegaTextBase)
                        {
                            string orig;
                            if (entity is CMegaTextLine)
                            {
                                orig = (entity as CMegaTextLine).str;
                            }
                            else
                            {
                                // Reads astr[1], so an existing block must already hold a second
                                // string.
                                orig = (entity as CMegaTextBlock).astr[1];
                            }

                            // The new two-string array replaces a block's astr, so any lines after
                            // astr[1] are lost.
                            string[] astr = new string[] { form.SelectedText, orig };

                            if (entity is CMegaTextBlock)
                            {
                                (entity as CMegaTextBlock).astr = astr;
                                (entity as CMegaTextBlock).fVar = TextParametricFlags.MR_VARTEXT;
                                entity.ExChangeEntity();
                            }
                            else if (entity is CMegaTextLine)
                            {
                                // The clicked object is a CMegaTextLine, so it is first retyped as
                                // a block and written back. It is then fetched again by id to get
                                // a CMegaTextBlock that can take the label and the flag.
                                entity.type = MegaType.MR_TEXT_BLOCK;
                                entity.ExChangeEntity();

                                CMegaTextBlock occ = Megacad.Call.GetEntity(entity.id) as CMegaTextBlock;
                                occ.astr = astr;
                                occ.fVar = TextParametricFlags.MR_VARTEXT;
                                occ.ExChangeEntity();
                            }

                            Megacad.Savecount();
                        }
                    }
                }
            }
        }

        #region Private methods

        /// <summary>
        /// True only when the current file name is non-empty and has a .mac extension in any letter
        /// case.
        /// </summary>
        private static bool IsMacroFile()
        {
            string fileName = Megacad.Call.GetCurrentFile();
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            string filePart = Path.GetExtension(fileName).ToLower();

            if (filePart == ".mac")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the field names TableSchema lists for ORDERS and selectOrderSQL, then USER and
        /// LAYOUT, the two labels GetText fills without the database.
        /// </summary>
        private static List<string> GetOrderFields()
        {
            var list = new List<string>();
            foreach (DBfield field in new TableSchema("ORDERS", selectOrderSQL))
            {
                list.Add(field.Name);
            }

            list.Add("USER");
            list.Add("LAYOUT");

            return list;
        }

        /// <summary>
        /// Dobi podatke iz aktivnega ključa robno prometnih dokumentov
        /// </summary>
        private static DataTable GetOrderData(string orKey)
        {
            // An empty key is replaced by FormOrders.GetDummyOrKey() before the query runs. The
            // key is bound as the @orKey parameter rather than concatenated into the SQL. The
            // returned table can have zero rows.
            var sql = selectOrderSQL;
            if (string.IsNullOrEmpty(orKey))
                orKey = FormOrders.GetDummyOrKey();

            sql += " WHERE OR_KEY = @orKey";
            DataTable dt = new DataTable();
            using (var connection = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();
                using (var command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("@orKey", orKey);
                    using (var reader = command.ExecuteReader())
                    {
                        // DataTable.Load takes the columns from the reader even when no rows come
                        // back, so GetText's column test still works for a key that matches
                        // nothing.
                        dt.Load(reader);
                        reader.Close();
                    }
                }
                connection.Dispose();
            }
            return dt;
        }

        #endregion Private methods
    }
}
