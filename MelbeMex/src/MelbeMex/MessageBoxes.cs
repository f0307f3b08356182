/*
 * Wraps MessageBox.Show for error, information and question dialogs, taking captions and default
 * prompts from LangSupp.Data with Slovene fallback text. ShowErrorException logs the exception
 * through Logger, then lets ShowViolationMessage try to turn a constraint-violation message into a
 * clearer one naming the table, field and value. The generic error box appears only when
 * ShowViolationMessage returns true, meaning it did not show its own message.
 */
using System;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public static class MessageBoxes
    {
        public static void ShowError(string text)
        {
            // Null or empty text shows nothing.
            if (!string.IsNullOrEmpty (text))
            {
                MessageBox.Show(text, LangSupp.Data.LoadString("Msg.Error", "Napaka"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ShowErrorException(this SystemException ex)
        {
            Logger.Error(ex.StackTrace, ex.Message);
            // ShowViolationMessage returns false once it has shown its own message, which keeps
            // the same error from being shown twice.
            if (ShowViolationMessage(ex))
            {
                if (LangSupp.Data == null)
                    MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(ex.Message.ToString(), LangSupp.Data.LoadString("Msg.Error", "Napaka"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ShowInfo(string text)
        {
            MessageBox.Show(text, LangSupp.Data.LoadString("Msg.Message", "Obvestilo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The prompt depends on which arguments are given: non-empty text always wins; with no
        /// text, table and key together give the record-in-table prompt, table alone gives the
        /// table-only prompt, and anything else gives the generic prompt. For example,
        /// ShowDelete(table: "X", key: "5") takes the first branch.
        /// </summary>
        public static DialogResult ShowDelete(string text = null, string table = null, string key = null)
        {
            if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(key))
            {
                string mes = $"Ali ste prepričani, da želite izbrisati zapis {key} iz tabele {table}?";
                string prompt = LangSupp.Data.LoadString("Msg.DeleteRecord2", mes);
                // A localized template is expected to use {0} for the key and {1} for the table;
                // the fallback already has both values filled in, so Format leaves it as it is
                // unless it contains braces.
                prompt = string.Format(prompt, key, table);
                return MessageBox.Show(prompt, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(table) && string.IsNullOrEmpty(key))
            {
                string mes = $"Ali ste prepričani, da želite izbrisati zapis iz tabele {table}?";
                string prompt = LangSupp.Data.LoadString("Msg.DeleteRecord3", mes);
                prompt = string.Format(prompt, table);
                return MessageBox.Show(prompt, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else if (string.IsNullOrEmpty(text))
            {
                if (LangSupp.Data == null)
                    return MessageBox.Show("Ali ste prepričani, da želite izbrisati zapis iz baze?", "Vprašanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                else
                    return MessageBox.Show(LangSupp.Data.LoadString("Msg.DeleteRecord", "Ali ste prepričani, da želite izbrisati zapis iz baze?"), LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                if (LangSupp.Data == null)
                    return MessageBox.Show(text, "Vprašanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                else
                    return MessageBox.Show(text, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        /// <summary>
        /// defaultNo makes No (Button2) the default button.
        /// </summary>
        public static DialogResult ShowYesNo(string text, bool defaultNo = false)
        {
            return MessageBox.Show(text, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowYesNoCancel(string text)
        {
            return MessageBox.Show(text, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns false when it has parsed the message and shown its own error, and true when the
        /// caller should still show the raw message.
        /// </summary>
        public static bool ShowViolationMessage(SystemException ex)
        {
            try
            {
                // Only messages containing VIOLATION but not DB, compared in upper case, are
                // parsed.
                if (ex.Message.ToUpper().Contains("VIOLATION") && (!ex.Message.ToUpper().Contains("DB")))
                {
                    string temp = string.Empty;
                    temp = ex.Message.ToString();
                    // The table name starts 10 characters after "on table " (its 9 characters plus
                    // the opening quote) and runs up to a quote followed by a line break.
                    string dBTable = temp.Substring(temp.IndexOf("on table ") + 10, temp.IndexOf("\"\r\n") - temp.IndexOf("on table ") - 10);
                    temp = temp.Substring(temp.IndexOf("Problematic"), temp.Length - temp.IndexOf("Problematic"));
                    // After "Problematic", the field is the first double-quoted text and the value
                    // is the text from the first single quote up to "')".
                    string field = temp.Substring(temp.IndexOf("\"") + 1, temp.IndexOf("\" ") - temp.IndexOf("\"") - 1);
                    string vrednost = temp.Substring(temp.IndexOf("'") + 1, temp.IndexOf("')") - temp.IndexOf("'") - 1);
                    string field1 = LangSupp.TableFields.LoadString(field);
                    string field2 = "(" + field1 + " = " + "" + vrednost + ")";
                    string cbget = LangSupp.Data.LoadString("Msg.RecordExist", "Zapis {0} v tabeli {1} že obstaja. Zato nov zapis z isto vrednostjo ni mogoč!");
                    cbget = string.Format(cbget, field2, dBTable);
                    ShowError(cbget + Environment.NewLine + ex.Message.ToString());
                    return false;
                }
                else
                    return true;
            }
            catch (SystemException ex1)
            {
                // A message of another shape makes Substring throw here; the parse error is logged
                // and shown, and true is returned so the caller also shows the original message.
                ShowErrorException(ex1);
                return true;
            }
        }
    }
}
