/*
 * Resolves a material key to one that exists, using MATERIALSUBST rows that map old keys to new
 * ones and, failing that, asking the user. CheckSubstituteMaterial checks MATERIALS.Exist first,
 * then a stored substitute from FindSubstitute. Last, it shows a message and a material lookup
 * dialog and stores the choice through Insert so later calls skip the dialog. Insert is public
 * here, so other code can record a substitution directly. Each helper opens its own connection per
 * call and shows database errors rather than throwing.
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
    /// Tabela za zamenjava podobnega materiala ce se materiala v bazi ne najde
    /// </summary>
    public static class MATERIALSUBST
    {
        #region Table operation
        /// <summary>
        /// Poišči podatke v tabeli 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string FindSubstitute(string key)
        {
            // Empty means either no substitute row or a failed query; the caller cannot tell these
            // apart and moves on to the dialog in both cases.
            string result = string.Empty;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    string SQL = "SELECT MSB_MAT_KEY_NEW " +
                                 "FROM MATERIALSUBST " +
                                 "WHERE MSB_MAT_KEY_OLD = @MSB_MAT_KEY_OLD";

                    using (FbCommand cmd = new FbCommand(SQL, conn))
                    {
                        cmd.Parameters.AddWithValue("@MSB_MAT_KEY_OLD", key);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            // When several rows share the old key, only the first one read is
                            // returned.
                            if (dr.Read())
                            {
                                result = dr["MSB_MAT_KEY_NEW"].ToString();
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
        public static void Insert(string oldKey, string newKey)
        {
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    List<string> fields = new List<string>();
                    fields.Add("MSB_MAT_KEY_OLD");
                    fields.Add("MSB_MAT_KEY_NEW");

                    CollectionParametersSql parametri = new CollectionParametersSql();
                    parametri.Add(new ParametriSql("MSB_MAT_KEY_OLD", oldKey));
                    parametri.Add(new ParametriSql("MSB_MAT_KEY_NEW", newKey));

                    string insertCmd = "INSERT INTO MATERIALSUBST ( " + string.Join(",", fields) + " )";
                    // Built from the same fields list as the column list:
                    // "MSB_MAT_KEY_OLD,MSB_MAT_KEY_NEW" turns into
                    // "@MSB_MAT_KEY_OLD,@MSB_MAT_KEY_NEW" after Replace and the leading "@".
                    string valuesCmd = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";

                  SqlFunc.ExecuteCmdSqlWithConnect( insertCmd + valuesCmd, parametri, conn);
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
        public static string CheckSubstituteMaterial(string key)
        {

            // Null or empty input returns empty without a query or a dialog.
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            // null is passed as Exist's second argument. An existing key returns unchanged before
            // any substitute is looked up, so stored substitutions only apply to keys that do not
            // exist.
            if (MATERIALS.Exist(key, null))
            {
                return key;
            }

            // The stored substitute is returned without checking that it exists in MATERIALS.
            string find = FindSubstitute(key);
            if (!string.IsNullOrEmpty(find))
            {
                return find;
            }

            string result = string.Empty;
            /*naslední način če matrial ne obstoja , ga poišče v lookup*/
            string msgELemNot = LangSupp.Data.LoadString("Msg.NotFoundMaterials", "Material {0} ni bil najden. Izberite nadomestni material.");
            // Tells the user which material is missing before the lookup dialog opens.
            MessageBoxes.ShowInfo(string.Format(msgELemNot, key));
            using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupMaterials))
            {
                frmLookup.TitleCaption = LangSupp.Data.LoadString("FormLookup.CustomText", "Poiščite nadomestno šifro za") + " " + key;
                // Only OK saves the choice as the substitute for this key, so the next call finds
                // it in FindSubstitute.
                if (frmLookup.ShowDialog() == DialogResult.OK)
                {
                    result = frmLookup.KeyValue;
                    Insert(key, frmLookup.KeyValue);
                    return result;
                }
            }
            // On cancel the original missing key is returned and nothing is saved, so the user is
            // asked again on the next call.
            return key;
        }
        #endregion
    }
}
