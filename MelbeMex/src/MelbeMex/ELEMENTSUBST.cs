/*
 * Resolves an element key to one that exists, using ELEMENTSUBST rows that map old keys to new
 * ones and, failing that, asking the user. CheckSubstituteElement is the entry point. It returns
 * the key itself when ELEMENTS.Exist accepts it, otherwise a stored substitute from
 * FindSubstitute. Otherwise it shows a message and an element lookup dialog, then saves the chosen
 * key through Insert so the next call for that key needs no dialog. Both private helpers open
 * their own connection per call and show database errors in a message box instead of throwing.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

#endregion

namespace MelbeMex
{
    /// <summary>
    /// Tabela za zamenjava podobnega processa ce se materiala v bazi ne najde
    /// </summary>
    public static class ELEMENTSUBST
    {
        #region Table operation
        /// <summary>
        /// Poišči podatke v tabeli 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string FindSubstitute(string key)
        {
            // Stays empty both when no row matches and when the query fails, and
            // CheckSubstituteElement treats those two cases the same way.
            string result = string.Empty;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    string SQL = "SELECT ESB_EL_KEY_NEW " +
                                 "FROM ELEMENTSUBST " +
                                 "WHERE ESB_EL_KEY_OLD = @ESB_EL_KEY_OLD";

                    using (FbCommand cmd = new FbCommand(SQL, conn))
                    {
                        cmd.Parameters.AddWithValue("@ESB_EL_KEY_OLD", key);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            // If several rows share the old key, only the first one read is used.
                            if (dr.Read())
                            {
                                result = dr["ESB_EL_KEY_NEW"].ToString();
                            }
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return result;
        }
        /// <summary>
        /// Zapiša podatke v tabelo
        /// </summary>
        private static void Insert(string oldKey, string newKey)
        {
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    List<string> fields = new List<string>();
                    fields.Add("ESB_EL_KEY_OLD");
                    fields.Add("ESB_EL_KEY_NEW");

                    CollectionParametersSql parametri = new CollectionParametersSql();
                    parametri.Add(new ParametriSql("ESB_EL_KEY_OLD", oldKey));
                    parametri.Add(new ParametriSql("ESB_EL_KEY_NEW", newKey));

                    // Column list and parameter list come from the same fields list: "A,B" becomes
                    // "A,@B" after Replace and then "@A,@B" after the leading "@", giving VALUES (
                    // @ESB_EL_KEY_OLD,@ESB_EL_KEY_NEW ).
                    string insertCmd = "INSERT INTO ELEMENTSUBST ( " + string.Join(",", fields) + " )";
                    string valuesCmd = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";

                    // Runs on the connection opened above; a failure lands in the catch below and
                    // nothing is stored.
                    SqlFunc.ExecuteCmdSqlWithConnect(insertCmd + valuesCmd, parametri, conn);
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region Check Elements
        /// <summary>
        /// Prerija če obstaja podatek v tabeli za process
        /// </summary>
        /// <param name="key"></param>
        /// <returns>šifro obstoječega procesa</returns>
        public static string CheckSubstituteElement(string key)
        {

            // Null or empty input returns empty at once, without a query or a dialog.
            if (string.IsNullOrEmpty(key)) 
                return string.Empty;

            // An existing key is returned unchanged; because this check comes first, a stored
            // substitution is never applied to a key that exists.
            if (ELEMENTS.Exist(key )) 
            {
                return key;
            }

            // A stored substitute is returned as is; it is not checked again against ELEMENTS.
            string find = FindSubstitute(key);
            if (!string.IsNullOrEmpty(find))
            {
                return find;
            }
         
            string result = string.Empty;
            /*naslední način če process ne obstoja , ga poišče v lookup*/
            string msgELemNot = LangSupp.Data.LoadString("Msg.NotFoundElements", "Element {0} ni bil najden. Izberite nadomestni element.");
            // The user is told which key is missing before the lookup dialog opens.
            MessageBoxes.ShowInfo(string.Format(msgELemNot, key));
            using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupElements))
            {
                frmLookup.TitleCaption = LangSupp.Data.LoadString("FormLookup.CustomText", "Poiščite nadomestno šifro za")+" "+ key;
                // Only OK records anything. The chosen KeyValue is saved as the new key for this
                // old key, so the next call resolves it in FindSubstitute without asking.
                if (frmLookup.ShowDialog() == DialogResult.OK)
                {
                       result = frmLookup.KeyValue;
                       Insert(key, frmLookup.KeyValue);
                       return result;
                }
            }
            // On cancel the original, non-existing key is returned and nothing is saved, so the
            // same question comes up on the next call.
            return key;
        }
        #endregion
    }
}
