/*
 * Copies one material record to a new key, together with its dependent rows, and returns the new
 * upper-case key or an empty string. Copy takes the source and target keys either from the caller
 * (database mode) or from the binding source's current row plus an input box. It asks again by
 * calling itself when a key is rejected or already taken, then clones the MATERIALS row in the
 * shared DataSet1, saves it and patches columns with direct SQL. CopyDetailedData then clones
 * MATKTMKM3, MATCONTI and optionally MATSUPP rows in the same dataset, saves them, refreshes
 * MATCONTI through MergeNewRowMatConti and copies MATHOLES and MATKEY on the server.
 * GetRaldalorMaterialCode supplies sequential MT- keys when Global.Raldalor is set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Holds no state of its own: the methods work on the DataSet1 and forms passed in, or on new
    /// database connections, and also replace the StoreDataTable snapshots, so callers must pass
    /// the dataset that already holds the source rows.
    /// </summary>
    public static class CopyMaterials
    {
        #region COPY M.

        /// <summary>
        /// copy material
        /// </summary>
        public static string Copy(
            BindingSource mATERIALSBindingSource = null,
            DataSet1 dataSet1 = null,
            DataSet1TableAdapters.MATERIALSTableAdapter mATERIALSTableAdapter = null,
            bool CopyFromMaterials = false,
            bool ShowCopyMaterial = false,
            FormMaterials formMaterials = null,
            FormMaterialEditor formMaterialEditor = null,
            bool copyFromDatabase = false,
            string oldMaterial = "",
            string newMaterial = "")
        {
            // In database mode the keys come from oldMaterial and newMaterial. Otherwise both
            // start as the MAT_KEY of the binding source's current row, so the input box opens
            // prefilled with the source key. An empty return value always means nothing was
            // copied.
            string OldValue = string.Empty, NewValue = string.Empty;
            if (copyFromDatabase)
            {
                OldValue = oldMaterial;
                NewValue = newMaterial;
            }
            else
            {
                // Outside database mode the binding source must not be null; a null Current, as
                // with an empty list, ends the copy with an empty result.
                DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                if (currentRow == null) return string.Empty;
                OldValue = currentRow["MAT_KEY"].ToString();
                NewValue = currentRow["MAT_KEY"].ToString();
            }
            if (string.IsNullOrEmpty(OldValue)) return "";
            if (string.IsNullOrEmpty(NewValue)) return "";

            #region vpis nove šifre materiala
            DataGridViewRow[] rows = null;
            if (!copyFromDatabase && formMaterials != null)
            {
                rows = new DataGridViewRow[formMaterials.ucLookup1.dataGridView1.RowCount];
                for (int i = 0; i < rows.Length; i++)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.Height = formMaterials.ucLookup1.dataGridView1.Rows[i].Height;
                    rows[i] = row;
                }
            }

            DialogResult result = DialogResult.None;
            int maxLen = TABLE.GetMaxFieldLenInTable("MATERIALS", "MAT_KEY");
            #region Generate material for Raldalor
            // For Raldalor, a source key starting with "MT-" always gets the next generated MT-
            // number and the input box is skipped.
            if (Global.Raldalor &&
                !string.IsNullOrEmpty(OldValue) &&
                OldValue.Length > 3 &&
                OldValue.Substring(0, 3) == "MT-")
            {
                NewValue = GetRaldalorMaterialCode();
                // Setting OK here sends the generated key straight to the existence check below.
                // Length > 3 excludes a bare "MT-" key.
                result = DialogResult.OK;
            }
            #endregion
            else if (copyFromDatabase)
            {
                // Database mode accepts newMaterial as given, with no prompt.
                result = DialogResult.OK;
            }
            else
            {
                // NewValue is passed by ref, so the text the user leaves in the box becomes the
                // new key. Only Cancel aborts below; any result other than OK or Cancel falls
                // through to the final else branch.
                result =
                    VelraLin.InputBox.Show(formMaterials,
                            VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.MatKey", "Šifra materiala"),
                            VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.MatInput", "Vnesite vrednost materiala"),
                            ref NewValue, false, maxLen);
            }

            if (result == DialogResult.Cancel) { return ""; }
            #endregion

            // A key with illegal characters restarts the whole copy with the interactive arguments
            // only, so the user is asked again; in database mode the copy ends with an empty
            // result instead.
            if (!Data.IllegalCharacters(NewValue))
            {
                if (copyFromDatabase) return "";
                // The restart passes only the first seven arguments, so copyFromDatabase is false
                // and oldMaterial and newMaterial are empty. The source key is therefore read
                // again from the binding source's current row.
                return Copy(mATERIALSBindingSource, dataSet1, mATERIALSTableAdapter,
                            CopyFromMaterials, ShowCopyMaterial, formMaterials, formMaterialEditor);
            }
            if (result == DialogResult.OK)
            {
                string matDescription = string.Empty;
                // The lookup uses the upper-cased key because that is the form stored at the end;
                // matDescription receives the existing record's MAT_DESC for the message.
                if (Data.RecordExists("MATERIALS", "MAT_KEY", NewValue.ToUpper(), "MAT_DESC", ref matDescription))
                {
                    string msg = string.Format(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ExistRecordWithDescription", "Zapis s šifro: {0} opis: {1} že obstaja v bazi!"), NewValue.ToUpper(), matDescription);
                    MessageBoxes.ShowInfo(msg);
                    if (copyFromDatabase) return "";
                    // Same restart as above: in interactive mode the user is asked again until a
                    // free key is given or the box is cancelled.
                    return Copy(mATERIALSBindingSource, dataSet1, mATERIALSTableAdapter,
                                CopyFromMaterials, ShowCopyMaterial, formMaterials, formMaterialEditor);
                }
                else
                {
                    if (String.IsNullOrEmpty(OldValue)) { return ""; }
                    if (String.IsNullOrEmpty(NewValue)) { return ""; }

                    // When the upper-cased new key equals the stored old key, nothing is copied
                    // and the method falls through to return an empty string. OldValue is not
                    // upper-cased, so a lower-case source key always differs from its upper-cased
                    // copy.
                    if (OldValue != NewValue.ToUpper())
                    {
                        DialogResult blDialogWin;
                        // The answer only decides whether MATSUPP rows are copied in
                        // CopyDetailedData. Button2 makes No the default, and the question is
                        // asked in database mode too.
                        blDialogWin = MessageBox.Show(
                         VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.CopyMatSuppData", "Želite kopirati tudi podatke dobavitelja?"),
                         VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.Question", "Vprašanje"),
                         MessageBoxButtons.YesNo,
                         MessageBoxIcon.Question,
                         MessageBoxDefaultButton.Button2);
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // The source row must already be loaded in dataSet1.MATERIALS; if it
                            // is not there, nothing is written and the result is empty.
                            DataRow[] materialRows = dataSet1.MATERIALS.Select("MAT_KEY = " + OldValue.Quoted());
                             if (materialRows == null || materialRows.Length == 0)
                                return string.Empty;
                            DataSet1.MATERIALSRow oldRow = (DataSet1.MATERIALSRow)materialRows[0];
                            DataSet1.MATERIALSRow row = dataSet1.MATERIALS.NewMATERIALSRow();

                            // Copying ItemArray takes every column, including the old key and id;
                            // both are overwritten below before the row is added.
                            row.ItemArray = oldRow.ItemArray;

                            #region set other parameters
                            string matKey = oldRow["MAT_KEY"].ToString();
                            // For keys starting with KA, EG or FU that contain exactly two
                            // underscores, the middle segment is swapped into the description
                            // fields. Example: old key "KA_ABC12_18" and new key "KA_XYZ34_18"
                            // give desc "ABC12" and newVal "XYZ34", so every "ABC12" in MAT_DESCS
                            // and MAT_DECORE becomes "XYZ34". The new key is split as typed,
                            // before upper-casing. If it has no underscore, index [1] throws, and
                            // the outer catch shows the error and returns an empty string.
                            if (matKey.StartsWith("KA") || matKey.StartsWith("EG") || matKey.StartsWith("FU"))
                            {
                                // določimo dekor materiala
                                if (matKey.Split(new char[] { '_' }).Length - 1 == 2)
                                {
                                    var desc = matKey.Split(new char[] { '_' })[1].ToString();//Evola D3040 PM
                                    var newVal = NewValue.ToString().Split(new char[] { '_' })[1].ToString();//Evola D3040 PM
                                    row.MAT_DESCS = oldRow["MAT_DESCS"].ToString().Replace(desc, newVal);
                                    row.MAT_DECORE = oldRow["MAT_DECORE"].ToString().Replace(desc, newVal);
                                    if (matKey.StartsWith("EG"))
                                    {
                                        // For EG keys the last three characters of each segment
                                        // are dropped before replacing in MAT_DESC and MAT_MC_MAT,
                                        // so "ABCD123" is matched as "ABCD". A segment shorter
                                        // than three characters makes Substring throw into the
                                        // outer catch.
                                        row.MAT_DESC = oldRow["MAT_DESC"].ToString().Replace(desc.Substring(0, desc.Length - 3), newVal.Substring(0, newVal.Length - 3));
                                        if (matKey.StartsWith("EG_U"))
                                        {
                                            // The EG_U, EG_F and EG_H variants first rename
                                            // "Egger24plus" in MAT_MC_MAT to their own name. Any
                                            // other EG key keeps the copied MAT_MC_MAT unchanged.
                                            row.MAT_MC_MAT = oldRow["MAT_MC_MAT"].ToString().Replace("Egger24plus", "EggerUni").Replace(desc.Substring(0, desc.Length - 3), newVal.Substring(0, newVal.Length - 3));
                                        }
                                        else if (matKey.StartsWith("EG_F"))
                                        {
                                            row.MAT_MC_MAT = oldRow["MAT_MC_MAT"].ToString().Replace("Egger24plus", "EggerF").Replace(desc.Substring(0, desc.Length - 3), newVal.Substring(0, newVal.Length - 3));
                                        }
                                        else if (matKey.StartsWith("EG_H"))
                                        {
                                            row.MAT_MC_MAT = oldRow["MAT_MC_MAT"].ToString().Replace("Egger24plus", "Egger").Replace(desc.Substring(0, desc.Length - 3), newVal.Substring(0, newVal.Length - 3));
                                        }
                                    }
                                    else if (matKey.StartsWith("KA"))
                                    {
                                        // For KA keys only the last two characters of the segments
                                        // are swapped in MAT_MC_MAT. For example, "ABC12" to
                                        // "XYZ34" replaces every "12" in that value with "34".
                                        // MAT_DESC stays as copied.
                                        row.MAT_MC_MAT = oldRow["MAT_MC_MAT"].ToString().Replace(desc.Substring(desc.Length - 2), newVal.Substring(newVal.Length - 2));
                                    }
                                    else
                                    {
                                        // Only FU keys reach this branch: they replace the whole
                                        // segment in MAT_DESC, and MAT_MC_MAT stays as copied.
                                        row.MAT_DESC = oldRow["MAT_DESC"].ToString().Replace(desc, newVal);
                                    }
                                }
                            }
                            #endregion

                            // The key is stored upper-cased, and that form is returned and used
                            // for every later lookup. The copy's MAT_LEVEL_ABAND is reset to 0.
                            row.MAT_KEY = NewValue.ToUpper();
                            row.MAT_LEVEL_ABAND = 0;
                            row.MAT_ID = MATERIALS.GetLastMATID();

                            #region materials - nove vrednosti
                            // The row is inserted through the caller's adapter before the direct
                            // SQL below, because those UPDATE statements match on the new key and
                            // would find nothing until the row exists.
                            dataSet1.MATERIALS.Rows.Add(row);
                            mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                            // The listed columns are written again by a direct UPDATE on the new
                            // key, using the values the row holds after the adapter insert.
                            CollectionParametersSql cParam = new CollectionParametersSql();
                            cParam.Add(new ParametriSql("MAT_THICK", row.MAT_THICK));
                            cParam.Add(new ParametriSql("MAT_COL", row.MAT_COL));
                            cParam.Add(new ParametriSql("MAT_COL2", row.MAT_COL2));
                            cParam.Add(new ParametriSql("MAT_ROT", row.MAT_ROT));
                            cParam.Add(new ParametriSql("MAT_WEIGHT", row.MAT_WEIGHT));
                            cParam.Add(new ParametriSql("MAT_BM_L", row.MAT_BM_L));
                            cParam.Add(new ParametriSql("MAT_BM_W", row.MAT_BM_W));
                            cParam.Add(new ParametriSql("MAT_BM_T", row.MAT_BM_T));
                            cParam.Add(new ParametriSql("MAT_ED_L", row.MAT_ED_L));
                            cParam.Add(new ParametriSql("MAT_ED_W", row.MAT_ED_W));
                            cParam.Add(new ParametriSql("MAT_ED_T", row.MAT_ED_T));
                            cParam.Add(new ParametriSql("MAT_ED_M", row.MAT_ED_M));
                            cParam.Add(new ParametriSql("MAT_DRILL", row.MAT_DRILL));
                            cParam.Add(new ParametriSql("MAT_LEVEL1", row.MAT_LEVEL1));
                            cParam.Add(new ParametriSql("MAT_LEVEL2", row.MAT_LEVEL2));
                            cParam.Add(new ParametriSql("MAT_LEVEL3", row.MAT_LEVEL3));
                            cParam.Add(new ParametriSql("MAT_LEVEL_TMP", row.MAT_LEVEL_TMP));
                            cParam.Add(new ParametriSql("MAT_LEVEL_ABAND", row.MAT_LEVEL_ABAND));
                            cParam.Add(new ParametriSql("MAT_NO_ORDER", row.MAT_NO_ORDER));
                            cParam.Add(new ParametriSql("MAT_F_LEN", row.MAT_F_LEN));
                            cParam.Add(new ParametriSql("MAT_F_WID", row.MAT_F_WID));
                            cParam.Add(new ParametriSql("MAT_F_THK", row.MAT_F_THK));
                            cParam.Add(new ParametriSql("MAT_FACT", row.MAT_FACT));
                            cParam.Add(new ParametriSql("MAT_REST", row.MAT_REST));
                            cParam.Add(new ParametriSql("MAT_LAYER", row.MAT_LAYER));
                            cParam.Add(new ParametriSql("MAT_GROUP", row.MAT_GROUP));
                            try
                            {
                                // A typed row property throws StrongTypingException when its
                                // column holds DBNull; this catch turns that case into a price of
                                // 0.
                                cParam.Add(new ParametriSql("MAT_W_PRICE", row.MAT_W_PRICE));
                            }
                            catch
                            {
                                cParam.Add(new ParametriSql("MAT_W_PRICE", 0));
                            }
                            SqlFunc.ExecuteUpdateCmd("MATERIALS", cParam, " MAT_KEY = " + NewValue.ToUpper().Quoted());
                            // MAT_MEMO is taken straight from the old key's stored record by a
                            // subquery, so the new record gets the stored memo whatever the
                            // dataset holds.
                            SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_MEMO = (SELECT MAT_MEMO FROM MATERIALS WHERE MAT_KEY = " + OldValue.Quoted() + ") WHERE MAT_KEY = " + NewValue.ToUpper().Quoted());
                            #endregion


                            #region materials - old vrednosti
                            // Receives the upper-cased key and the Yes/No answer. CopyDetailedData
                            // shows its own errors and does not rethrow, so Copy still returns the
                            // new key when a detail table fails.
                            CopyDetailedData(OldValue, NewValue.ToUpper(),
                                             blDialogWin, dataSet1,
                                             formMaterials,
                                             formMaterialEditor, copyFromDatabase);
                            #endregion

                            //preverim če je opcija copy next material
                            if (CopyFromMaterials)
                            {
                                // The materials form reloads its data and is rebound to the same
                                // binding source so the new record shows. formMaterials must be
                                // non-null whenever CopyFromMaterials is set.
                                formMaterials.LoadMaterials();
                                formMaterials.ReadStockQtyToMaterialTable();
                                mATERIALSBindingSource.DataSource = dataSet1.MATERIALS;
                                formMaterials.ucLookup1.dataGridView1.DataSource = mATERIALSBindingSource;
                                formMaterials.mATERIALSBindingNavigator.BindingSource = mATERIALSBindingSource;
                                formMaterials.textMAT_DESC.Focus();
                                formMaterials.FillAdditionData();
                            }
                            Cursor.Current = Cursors.Default;
                            return NewValue.ToUpper();
                        }
                        catch (System.SystemException Ex)
                        {
                            // Any SystemException from cloning or SQL is shown to the user and
                            // turned into an empty result. Records already saved by then are not
                            // rolled back here.
                            MessageBoxes.ShowErrorException(Ex);
                            return "";
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
            else
            {
                #region copy next
                // Reached only when the input box returns something other than OK or Cancel; with
                // ShowCopyMaterial set it closes the materials form, and the result is empty.
                if (ShowCopyMaterial)
                { formMaterials.Close(); }
                #endregion
            }
            return "";
        }

        /// <summary>
        /// copy detaied data
        /// </summary>
        static void CopyDetailedData(string OldValue, string NewValue,
                                     DialogResult dialogResult,
                                     DataSet1 dataSet1,
                                     FormMaterials formMaterials = null,
                                     FormMaterialEditor formMaterialEditor = null, bool copyFromDatabase = false)
        {
            // Copies the dependent records of OldValue to NewValue. MATKTMKM3, MATCONTI and, only
            // on a Yes answer, MATSUPP rows are cloned inside dataSet1 and saved through the
            // passed form's adapters or, in database mode, through new adapters. MATHOLES and
            // MATKEY are copied directly on the server. Any SystemException is shown and
            // swallowed, and the steps already done stay in place.
            try
            {
                #region MATKTMKM3
                // The first copied row gets the id returned here and each further row one more.
                // For example, 50 with three source rows gives 50, 51 and 52.
                int MaxID = MATKTMKM3.GetLastMK3_ID();
                foreach (DataRow row in dataSet1.MATKTMKM3.Select("MK3_MAT_KEY = " + OldValue.Quoted()))
                {
                    DataSet1.MATKTMKM3Row oldRow = (DataSet1.MATKTMKM3Row)row;
                    DataSet1.MATKTMKM3Row newRow = dataSet1.MATKTMKM3.NewMATKTMKM3Row();

                    // ItemArray copies every column, including the old key and id; both are
                    // replaced before the row is added.
                    newRow.ItemArray = oldRow.ItemArray;
                    newRow.MK3_MAT_KEY = NewValue;
                    newRow.MK3_ID = MaxID;
                    dataSet1.MATKTMKM3.Rows.Add(newRow);
                    MaxID = MaxID + 1;
                }
                #endregion

                #region MATCONTI
                int MC_IDX = MATCONTI.GetLastMC_IDX();
                foreach (DataRow row in dataSet1.MATCONTI.Select("MC_MAT_KEY = " + OldValue.Quoted()))
                {
                    DataSet1.MATCONTIRow oldRow = (DataSet1.MATCONTIRow)row;
                    DataSet1.MATCONTIRow newRow = dataSet1.MATCONTI.NewMATCONTIRow();

                    newRow.ItemArray = oldRow.ItemArray;
                    newRow.MC_MAT_KEY = NewValue;

                    #region MC_IDX mora biti unikaten - drugače načeloma je artikel v ničle
                    // Counts up from MATCONTI.GetLastMC_IDX() in the same way as MK3_ID, so each
                    // copied row gets its own index.
                    newRow.MC_IDX = MC_IDX;
                    #endregion
                    dataSet1.MATCONTI.Rows.Add(newRow);
                    MC_IDX = MC_IDX + 1;
                }
                #endregion

                #region MATSUPP
                // When the answer was No, the supplier rows of the old key are not copied, and the
                // MATSUPP saves below send no new rows.
                if (dialogResult == DialogResult.Yes)
                {
                    int MS_Id = MATSUPP.GetLastMATSUPPID();
                    foreach (DataRow row in dataSet1.MATSUPP.Select("MS_MAT_KEY = " + OldValue.Quoted()))
                    {
                        DataSet1.MATSUPPRow oldRow = (DataSet1.MATSUPPRow)row;
                        DataSet1.MATSUPPRow newRow = dataSet1.MATSUPP.NewMATSUPPRow();

                        newRow.ItemArray = oldRow.ItemArray;
                        newRow.MS_MAT_KEY = NewValue;
                        newRow.MS_ID = MS_Id;
                        dataSet1.MATSUPP.Rows.Add(newRow);
                        MS_Id = MS_Id + 1;
                    }
                }
                #endregion
                // When both forms are given, formMaterials takes precedence. After its saves,
                // MATKTMKM3 is refilled from the database so the dataset holds the stored rows.
                if (formMaterials != null)
                {

                    #region materials update
                    formMaterials.mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                    #endregion

                    #region MATKTMKM3 update
                    formMaterials.mATKTMKM3TableAdapter.Update(dataSet1.MATKTMKM3);
                    #endregion

                    #region matconti update
                    formMaterials.mATCONTITableAdapter.Update(dataSet1.MATCONTI);
                    #endregion

                    #region MATSUPP
                    formMaterials.mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    #endregion

                    #region MATKTMKM3
                    formMaterials.mATKTMKM3TableAdapter.Fill(dataSet1.MATKTMKM3);
                    #endregion
                }
                else if (formMaterialEditor != null)
                {

                    #region materials update
                    formMaterialEditor.mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                    #endregion

                    #region MATKTMKM3 update
                    // The editor path builds its own adapter for MATKTMKM3 and uses the form's
                    // adapters for the other tables.
                    var ta = new DataSet1TableAdapters.MATKTMKM3TableAdapter();
                    ta.Update(dataSet1.MATKTMKM3);
                    #endregion

                    #region matconti update
                    formMaterialEditor.mATCONTITableAdapter.Update(dataSet1.MATCONTI);
                    #endregion

                    #region MATSUPP
                    formMaterialEditor.mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    #endregion
                }



                // In database mode the four tables are saved through new adapters, whether or not
                // a form branch above already ran. DataAdapter.Update accepts changes on success
                // by default, so rows saved earlier are not sent again.
                if (copyFromDatabase)
                {
                    var mATERIALSTableAdapter = new DataSet1TableAdapters.MATERIALSTableAdapter();
                    var mATKTMKM3TableAdapter = new DataSet1TableAdapters.MATKTMKM3TableAdapter();
                    var mATCONTITableAdapter = new DataSet1TableAdapters.MATCONTITableAdapter();
                    var mATSUPPTableAdapter = new DataSet1TableAdapters.MATSUPPTableAdapter();

                    #region materials update
                    mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                    #endregion

                    #region MATKTMKM3 update

                    mATKTMKM3TableAdapter.Update(dataSet1.MATKTMKM3);
                    #endregion

                    #region matconti update
                    mATCONTITableAdapter.Update(dataSet1.MATCONTI);
                    #endregion

                    #region MATSUPP
                    mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    #endregion
                }

                // The snapshots are taken after the saves. MATCONTI is first merged with the rows
                // read back from the database, so its snapshot holds the stored values for the new
                // key.
                StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();
                MergeNewRowMatConti(NewValue, dataSet1);
                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();

                #region MATHOLES
                // MATHOLES and MATKEY are copied with INSERT ... SELECT on the server, so they
                // need not be loaded in dataSet1. Single quotes in the keys are doubled to keep
                // the string literals intact. A source key with no rows inserts nothing.
                SqlFunc.ExecuteCmdSql("INSERT INTO MATHOLES(MH_MAT_KEY,MH_HOLE_ID,MH_HOLE_TYPE,MH_DOUBLE1,MH_DOUBLE2,MH_DOUBLE3,MH_DOUBLE4,MH_DEP,MH_DIA,MH_INT1,MH_INT2,MH_STR1,MH_STR2,MH_STR3,MH_STR4, MH_STR5, MH_STR6, MH_STR7, MH_STR8) SELECT '" + NewValue.Replace("'", "''") + "',MH_HOLE_ID,MH_HOLE_TYPE,MH_DOUBLE1,MH_DOUBLE2,MH_DOUBLE3,MH_DOUBLE4,MH_DEP,MH_DIA,MH_INT1,MH_INT2,MH_STR1,MH_STR2,MH_STR3,MH_STR4, MH_STR5, MH_STR6, MH_STR7, MH_STR8 FROM MATHOLES WHERE MH_MAT_KEY = '" + OldValue.Replace("'", "''") + "'");
                #endregion

                #region MATKEY
                SqlFunc.ExecuteCmdSql(" INSERT INTO MATKEY (MK_MAT_KEY, MK_LEN, MK_THK, MK_QTY01, MK_MAT01, MK_ORD01,  MK_QTY02, MK_MAT02, MK_ORD02, MK_QTY03, MK_MAT03,MK_ORD03, MK_QTY04, MK_MAT04, MK_ORD04,  MK_QTY05, MK_MAT05, MK_ORD05, MK_QTY06, MK_MAT06, MK_ORD06, MK_QTY07, MK_MAT07, MK_ORD07,  MK_QTY08, MK_MAT08, MK_ORD08, MK_QTY09, MK_MAT09, MK_ORD09, MK_QTY10, MK_MAT10, MK_ORD10,  MK_QTY11, MK_MAT11, MK_ORD11, MK_QTY12, MK_MAT12, MK_ORD12, MK_QTY13, MK_MAT13, MK_ORD13,  MK_QTY14, MK_MAT14, MK_ORD14, MK_QTY15, MK_MAT15, MK_ORD15, MK_QTY16, MK_MAT16, MK_ORD16,  MK_QTY17, MK_MAT17, MK_ORD17, MK_QTY18, MK_MAT18, MK_ORD18, MK_QTY19, MK_MAT19, MK_ORD19,  MK_QTY20, MK_MAT20, MK_ORD20, MK_QTY21, MK_MAT21, MK_ORD21, MK_QTY22, MK_MAT22, MK_ORD22,  MK_QTY23, MK_MAT23, MK_ORD23, MK_QTY24, MK_MAT24, MK_ORD24, MK_QTY25, MK_MAT25, MK_ORD25,  MK_QTY26, MK_MAT26, MK_ORD26, MK_QTY27, MK_MAT27, MK_ORD27, MK_QTY28, MK_MAT28, MK_ORD28,  MK_QTY29, MK_MAT29, MK_ORD29, MK_QTY30, MK_MAT30, MK_ORD30, MK_QTY31, MK_MAT31, MK_ORD31,  MK_QTY32, MK_MAT32, MK_ORD32, MK_QTY33, MK_MAT33, MK_ORD33, MK_QTY34, MK_MAT34, MK_ORD34,  MK_QTY35, MK_MAT35, MK_ORD35, MK_QTY36, MK_MAT36, MK_ORD36, MK_QTY37, MK_MAT37, MK_ORD37,  MK_QTY38, MK_MAT38, MK_ORD38, MK_QTY39, MK_MAT39, MK_ORD39, MK_QTY40, MK_MAT40,MK_ORD40 )  SELECT '" + NewValue.Replace("'", "''") + "', MK_LEN, MK_THK, MK_QTY01, MK_MAT01, MK_ORD01,  MK_QTY02, MK_MAT02, MK_ORD02, MK_QTY03, MK_MAT03,MK_ORD03, MK_QTY04, MK_MAT04, MK_ORD04,  MK_QTY05, MK_MAT05, MK_ORD05, MK_QTY06, MK_MAT06, MK_ORD06, MK_QTY07, MK_MAT07, MK_ORD07,  MK_QTY08, MK_MAT08, MK_ORD08, MK_QTY09, MK_MAT09, MK_ORD09, MK_QTY10, MK_MAT10, MK_ORD10,  MK_QTY11, MK_MAT11, MK_ORD11, MK_QTY12, MK_MAT12, MK_ORD12, MK_QTY13, MK_MAT13, MK_ORD13,  MK_QTY14, MK_MAT14, MK_ORD14, MK_QTY15, MK_MAT15, MK_ORD15, MK_QTY16, MK_MAT16, MK_ORD16,  MK_QTY17, MK_MAT17, MK_ORD17, MK_QTY18, MK_MAT18, MK_ORD18, MK_QTY19, MK_MAT19, MK_ORD19,  MK_QTY20, MK_MAT20, MK_ORD20, MK_QTY21, MK_MAT21, MK_ORD21, MK_QTY22, MK_MAT22, MK_ORD22,  MK_QTY23, MK_MAT23, MK_ORD23, MK_QTY24, MK_MAT24, MK_ORD24, MK_QTY25, MK_MAT25, MK_ORD25,  MK_QTY26, MK_MAT26, MK_ORD26, MK_QTY27, MK_MAT27, MK_ORD27, MK_QTY28, MK_MAT28, MK_ORD28,  MK_QTY29, MK_MAT29, MK_ORD29, MK_QTY30, MK_MAT30, MK_ORD30, MK_QTY31, MK_MAT31, MK_ORD31,  MK_QTY32, MK_MAT32, MK_ORD32, MK_QTY33, MK_MAT33, MK_ORD33, MK_QTY34, MK_MAT34, MK_ORD34,  MK_QTY35, MK_MAT35, MK_ORD35, MK_QTY36, MK_MAT36, MK_ORD36, MK_QTY37, MK_MAT37, MK_ORD37,  MK_QTY38, MK_MAT38, MK_ORD38, MK_QTY39, MK_MAT39, MK_ORD39, MK_QTY40, MK_MAT40, MK_ORD40  FROM MATKEY WHERE MK_MAT_KEY = '" + OldValue.Replace("'", "''") + "'");
                #endregion
            }
            catch (System.SystemException Ex)
            {
                MessageBoxes.ShowErrorException(Ex);
            }
        }
        /// <summary>
        /// Reads the MATCONTI rows stored under the upper-cased matKey into a new typed table and
        /// merges them into dataSet1. preserveChanges is true, so pending local changes win over
        /// the values read, and columns the dataset lacks are ignored. Errors are shown and
        /// swallowed; a failure before the merge leaves dataSet1 unchanged.
        /// </summary>
        static void MergeNewRowMatConti(string matKey, DataSet1 dataSet1)
        {
            try
            {
                var mc_Data = new DataSet1.MATCONTIDataTable();

                using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbDataAdapter cmd = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(" SELECT *  FROM MATCONTI  WHERE MC_MAT_KEY = " + matKey.ToUpper().Quoted(), conn))
                    {
                        cmd.Fill(mc_Data);
                        conn.Dispose();
                        dataSet1.Merge(mc_Data, true, MissingSchemaAction.Ignore);
                    }
                }
            }
            catch (System.SystemException Ex)
            {
                MessageBoxes.ShowErrorException(Ex);
                return;
            }
        }
        #endregion

        /// <summary>
        /// pridobi kodo artikla za raldalor
        /// </summary>
        public static string GetRaldalorMaterialCode()
        {
            // Returns empty for any other client, so callers must not use the result unless
            // Global.Raldalor is set.
            if (Global.Raldalor == false) return string.Empty;

            // Finds the largest MT- key by string order and returns the next number, zero-padded
            // to ten digits. Because the order is by string, it matches numeric order only while
            // every key has the same ten-digit width. With no stored MT- key the result is
            // "MT-0000000001".
            string maxMaterial = string.Empty;
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand
                    (" SELECT FIRST 1 MAT_KEY FROM MATERIALS WHERE MAT_KEY LIKE 'MT-%' ORDER BY MAT_KEY DESC", conn))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            maxMaterial = reader["MAT_KEY"].ToString();
                        }
                        reader.Close();
                    }
                }
                conn.Dispose();
            }
            if (String.IsNullOrEmpty(maxMaterial))
            {
                return "MT-0000000001";
            }
            else
            {
                // Example: "MT-0000000041" becomes "0000000041", then "41", then 41, then 42,
                // giving "MT-0000000042". Replace removes every "MT-" in the key, not only the
                // prefix.
                var result = maxMaterial.Replace("MT-", "").TrimStart(new char[] { '0' }).StrToInt();
                result++;
                return "MT-" + result.ToString("D10");
            }
        }
    }
}
