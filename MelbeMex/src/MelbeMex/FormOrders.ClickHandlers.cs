/*
 * Handles clicks, double-clicks and grid edit events on the order form. It covers renaming an
 * order key or a position key, picking customers, projects, workers and materials through lookup
 * dialogs, and formatting the advance-invoice grid. Key renames go straight to the Firebird
 * database: the bound ORDERS row is saved, then every referencing column (or the three position
 * tables) is updated by SQL, and the typed dataset tables are refilled. The position-material grid
 * shares the ErrorOPM_MAT_KEY flag between validation and focus handling, and the advance-invoice
 * grid shares one date picker, dtpDate, which its begin-edit, value-change, end-edit, error and
 * mouse-click handlers show, write back and hide in turn.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System.Runtime.Serialization.Formatters;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex {
	public partial class FormOrders : System.Windows.Forms.Form {
        /// <summary>
        /// Opens the remarks editor only when the double-clicked column is bound to OP_POS_DESC;
        /// nothing happens in read-only mode.
        /// </summary>
        private void dgvORPOSITIONS_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((readOnlyPermission))
                return;
            // Column index -1 is the row-header column, which has no DataPropertyName to test.
            if ((e.ColumnIndex == -1))
                return;
            if (dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_DESC")
                ShowRemarks(dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName.ToString(), null, sender);
        }

        /// <summary>
        /// Asks for a new order key, limited to the width of ORDERS.OR_KEY. A key that already
        /// exists is refused and the prompt is shown again. A value starting with '#' loads another
        /// order and closes the form. Any other value renames the current order, then its
        /// references, and then moves back to the renamed record.
        /// </summary>
        private void oR_KEYTextBox_Click(System.Object sender, System.EventArgs e)
        {
            // OldValue is taken before the dialog so RenameRelatedTable knows which key to
            // replace. NewValue starts with the same text and is passed by ref, so the dialog
            // opens with the current key and returns the edited one.
            string OldValue = textOR_KEY.Text.Trim();
            string NewValue = textOR_KEY.Text.Trim();

            int maxlen = TABLE.GetMaxFieldLenInTable("ORDERS", "OR_KEY");
            var input_result = VelraLin.InputBox.Show(this, LangSupp.Data.LoadString("Msg.OfferKey", "Vnos ponudbe"), LangSupp.Data.LoadString("Msg.OfferInput", "Vnesite šifro ponudbe"), ref NewValue, false, maxlen);

            if ((input_result == System.Windows.Forms.DialogResult.Cancel))
                return;

            string findValue = string.Empty;

            // On a duplicate the user is told and the dialog is reopened through a recursive call;
            // the return keeps this call from going on with the refused value.
            if (Data.RecordExists("ORDERS", "OR_KEY", NewValue, "OR_KEY", ref findValue))
            {
                MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod", "Ponudba s šifro: {0} že obstaja!"), findValue, findValue));
                oR_KEYTextBox_Click(null, null);
                return;
            }

            if ((input_result == System.Windows.Forms.DialogResult.OK))
            {
                try
                {
                    // A leading '#' is not a rename: every '#' is stripped and the rest is the
                    // order number (for example "#12#3" becomes "123"). That order is read into
                    // Global.Mgt, saved, the dirty flags are cleared, and the form closes without
                    // touching ORDERS.
                    if (NewValue.StartsWith("#"))
                    {
                        string newOrderNo = NewValue.Replace("#", "");
                        OrderNo = newOrderNo;
                        Global.Mgt.ReadOrderDataFromDB(newOrderNo, generalConnect);

                        Global.Mgt.Save(true);
                        changedElementData = false;
                        btnSave.Enabled = false;
                        Close();
                        return;
                    }

                    // A blank key box skips the rename completely.
                    if (!(textOR_KEY.Text.Trim().ToString() == ""))
                    {
                        // The key is stored trimmed and upper-cased, so " ab12 " becomes "AB12".
                        // The same form is passed to RenameRelatedTable and SetPos so all three
                        // agree.
                        textOR_KEY.Text = NewValue.Trim().ToUpper();
                        // Validate and EndEdit push the text box value into the bound ORDERS row;
                        // without them the adapter would write the row with the old key.
                        this.Validate();
                        oRDERSBindingSource.EndEdit();
                        oRDERSTableAdapter.Update(dataSet1.ORDERS);

                        // References in other tables are rewritten only after the ORDERS row has
                        // been saved, replacing the key read before the dialog.
                        RenameRelatedTable(OldValue, NewValue.Trim().ToUpper());

                        SetPos(NewValue.Trim().ToUpper());

                        // Inside the CAD host the new key is also handed to Global.Mgt and saved.
                        // This happens only if the order's OR_CAD_FILE names the drawing open now,
                        // compared after upper-casing both.
                        if (Global.Params.InMegaCAD && Global.Mgt != null)
                        {
                            DataRowView currentRow = (DataRowView)oRDERSBindingSource.Current;
                            if (currentRow != null)
                            {
                                string currentFile = 
                                    AlsaZo.Megacad.Call.GetCurrentFile().ToUpper();
                                string offerFile = 
                                    currentRow["OR_CAD_FILE"].ToString().ToUpper();

                                if (currentFile == offerFile)
                                {
                                    Global.Mgt.Offer = textOR_KEY.Text;
                                    Global.Mgt.Save(true);
                                }
                            }
                        }
                    }
                }
                catch (System.SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Reads the Firebird catalogue for every column of a user table (views and system tables
        /// are excluded) defined on the D_ORDER domain, except LISTELEMENTS and the listed column
        /// names. It then runs one UPDATE per column that replaces OldValue with NewValue. The
        /// reader stays open on the first connection while the updates run in a single transaction
        /// on the second.
        /// </summary>
        private void RenameRelatedTable(string OldValue, string NewValue)
        {
            try
            {
                FbConnection connection = new FbConnection(Global.DB.ConnectionString);
                FbConnection localConn = new FbConnection(Global.DB.ConnectionString);
                FbCommand cmd = null;
                FbCommand localCmd = null;

                try
                {
                    // Columns are ordered by table name and then by field position, so updates run
                    // table by table. Each excluded name is left out of this generic rename.
                    string strSql = "" +
                        " select " +
                        " f.rdb$relation_name as table_name, " +
                        " f.rdb$field_name as field_name, " +
                        " f.rdb$field_source " +
                        " " +
                        " from rdb$relation_fields f " +
                        " " +
                        " join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name " +
                        " " +
                        " and r.rdb$view_blr is null " +
                        " and(r.rdb$system_flag is null or r.rdb$system_flag = 0) " +
                        " where f.rdb$field_source = 'D_ORDER' and " +
                        " (" +
                        "     (f.rdb$relation_name <> 'LISTELEMENTS') and " +
                        "     (f.rdb$field_name <> 'OP_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'OM_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'OC_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'OE_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'OA_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'MDN_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'OPTI_OR_KEY') and " +
                        "     (f.rdb$field_name <> 'ADI_ORDER' ) and " +
                        "     (f.rdb$field_name <> 'OR_KEY' ) and " +
                        "     (f.rdb$field_name <> 'MDL_ORDER_NR' ) and " +
                        "     (f.rdb$field_name <> 'MOD_ORDER_NR' ) and " +
                        "     (f.rdb$field_name <> 'OR_ORDER_NR' ) and " +
                        "     (f.rdb$field_name <> 'SD_ORDER_NR' ) and " +
                        "     (f.rdb$field_name <> 'SPD_ORDER_NR' ) and " +
                        "     (f.rdb$field_name <> 'T_ORDER' ) and " +
                        "     (f.rdb$field_name <> 'TEL_T_ORDER' ) " +
                        " )  " +
                        "   order by 1, f.rdb$field_position ";

                    connection.Open();
                    cmd = new FbCommand(strSql, connection);
                    FbDataReader reader = cmd.ExecuteReader();
                    localConn.Open();

                    localCmd = new FbCommand("", localConn);
                    // All updates share one transaction: if any UPDATE fails, every earlier one is
                    // rolled back and the exception is rethrown to the catch below, so no subset
                    // of tables keeps the new key.
                    var st = localCmd.Connection.BeginTransaction();
                    localCmd.Transaction = st;

                    while (reader.Read())
                    {
                        try
                        {
                            // Table and column names come from the catalogue and are placed into
                            // the SQL text, while the key values stay parameters. For table T and
                            // column F this gives "UPDATE T SET F = @NewValue WHERE F =
                            // @OldValue".
                            localCmd.CommandText = string.Format("UPDATE {0} SET {1} = @NewValue WHERE {1} = @OldValue ",
                                reader["table_name"].ToString(),
                                reader["field_name"].ToString());
                            // The same command object is reused for every column, so the previous
                            // pass's parameters must be removed before adding new ones.
                            localCmd.Parameters.Clear();
                            localCmd.Parameters.AddWithValue("@NewValue", NewValue);
                            localCmd.Parameters.AddWithValue("@OldValue", OldValue);
                            localCmd.ExecuteNonQuery();
                        }
                        catch
                        {
                            st.Rollback();
                            throw;
                        }
                    }
                    // The commit comes only after every catalogue row has been processed.
                    st.Commit();
                    reader.Close();
                }
                catch (System.SystemException exc)
                {
                    MessageBoxes.ShowErrorException(exc);
                }
                finally
                {
                    // Both connections are disposed whether the rename succeeded, failed or was
                    // rolled back.
                    connection.Dispose();
                    localConn.Dispose();
                }
            }
            catch (System.SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Renames the current position key within the current order in ORPOSITIONS, ORELEMENTS and
        /// ORPOSACT. It then reloads the dependent dataset tables from the database and selects the
        /// renamed position.
        /// </summary>
        private void txtOP_POS_KEY_Click(System.Object sender, System.EventArgs e)
        {
            // There must already be a position key to rename; an empty one only shows a hint.
            if (string.IsNullOrEmpty(textOP_POS_KEY.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterPos", "Najprej vnesite novo pozicijo!"));
                return;
            }

            DataRowView drv;
            drv = (DataRowView)oRDERSBindingSource.Current;
            // A current order row is required because every UPDATE is limited to that order's
            // OR_KEY.
            if ((drv == null))
                return;

            string NewValue = textOP_POS_KEY.Text.Trim();

            int maxlen = TABLE.GetMaxFieldLenInTable("ORPOSITIONS", "OP_POS_KEY");
            var input_result = VelraLin.InputBox.Show(this, LangSupp.Data.LoadString("Msg.OrderPos", "Šifra pozicije"), LangSupp.Data.LoadString("Msg.OrderEnterPos", "Vnesite vrednost pozicije"), ref NewValue, false, maxlen);

            if (input_result == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    if (!(textOP_POS_KEY.Text.Trim().ToString() == ""))
                    {
                        // The OR_KEY condition confines the change to this order, so the same
                        // position key in another order is untouched. The three statements share
                        // one connection and run without an explicit transaction.
                        string[] posKeyUpdates = new string[]
                        {
                            "UPDATE ORPOSITIONS set OP_POS_KEY = @NewValue WHERE OP_POS_KEY = @OldValue and OP_OR_KEY = @OrKey",
                            "UPDATE ORELEMENTS set OE_POS_KEY = @NewValue WHERE OE_POS_KEY = @OldValue and OE_OR_KEY = @OrKey",
                            "UPDATE ORPOSACT set OPA_POS_KEY = @NewValue WHERE OPA_POS_KEY = @OldValue and OPA_OR_KEY = @OrKey"
                        };

                        using (var connection = new FbConnection(Global.DB.ConnectionString))
                        {
                            connection.Open();

                            foreach (string updateSql in posKeyUpdates)
                            {
                                using (var cmd = new FbCommand(updateSql, connection))
                                {
                                    // The new key is upper-cased (entering "p1" stores "P1"). The
                                    // old value is matched exactly as shown in the text box.
                                    cmd.Parameters.AddWithValue("@NewValue", NewValue.ToUpper());
                                    cmd.Parameters.AddWithValue("@OldValue", textOP_POS_KEY.Text);
                                    cmd.Parameters.AddWithValue("@OrKey", drv["OR_KEY"].ToString());
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        // The updates bypass the dataset, so the in-memory tables are stale.
                        // Positions are refilled for this order, elements through FillOrElements,
                        // and the CNC, material and activity tables in full, with sort orders set
                        // again, before SetOrPosPos selects the new key.
                        oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, drv["OR_KEY"].ToString());

                        FillOrElements();

                        oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
                        oRELEMCNCBindingSource.Sort = "OEC_IDX ASC";

                        oRPOSMATTableAdapter.FillWithMat(dataSet1.ORPOSMAT);
                        oRPOSMATBindingSource.Sort = "OPM_POS_KEY ASC";

                        oRPOSACTTableAdapter.FillByActivities(dataSet1.ORPOSACT);
                        oRELEMACTTableAdapter.FillByActivities(dataSet1.ORELEMACT);

                        SetOrPosPos(NewValue.ToUpper().Trim());
                    }
                }
                catch (System.SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Loads ORELEMENTS for the current order. The key comes from the current ORDERS row, or
        /// from textOR_KEY when there is no current row; if the row's OR_KEY is empty, an empty
        /// string is passed to the adapter.
        /// </summary>
        private void FillOrElements()
        {
            string OrKey = string.Empty;
            DataRowView drv;
            drv = (DataRowView)oRDERSBindingSource.Current;
            if (drv != null)
            {
                if (!string.IsNullOrEmpty(drv["OR_KEY"].ToString()))
                    OrKey = drv["OR_KEY"].ToString();
            }
            else
            {
                OrKey = textOR_KEY.Text;
            }

            oRELEMENTSTableAdapter.FillOrderKey(dataSet1.ORELEMENTS, OrKey);
        }

        /// <summary>
        /// Only a double-click on an OPM_MAT_KEY data cell opens the material lookup; header cells
        /// and read-only mode are ignored.
        /// </summary>
        private void dgvORPOSMAT_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((readOnlyPermission))
                return;
            if ((e.ColumnIndex == -1) || (e.RowIndex == -1))
                return;
            if (dgvORPOSMAT.Columns[e.ColumnIndex].DataPropertyName == "OPM_MAT_KEY")
                LookUpdgvORPOSMATMaterials(e);
        }

        /// <summary>
        /// Commits the cell as soon as it becomes dirty, so the bound value changes immediately
        /// instead of when the cell loses focus.
        /// </summary>
        private void dgvORPOSMAT_CurrentCellDirtyStateChanged(System.Object sender, System.EventArgs e)
        {
            if (dgvORPOSMAT.IsCurrentCellDirty)
            {
                dgvORPOSMAT.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Lets the user pick a material for the current position-material row, validates it, and
        /// moves focus based on the result. ErrorOPM_MAT_KEY is the channel between this method and
        /// CellEndEditORPOSMAT.
        /// </summary>
        private void LookUpdgvORPOSMATMaterials(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Cleared first so the check below reads only this validation's outcome.
            ErrorOPM_MAT_KEY = false;

            System.Windows.Forms.DataGridViewRow r = dgvORPOSMAT.Rows[dgvORPOSMAT.CurrentCell.RowIndex];
            CellValue2.Value2 = Convert.ToString(r.Cells["OPM_MAT_KEY"].Value);

            using (var lookup_form = new FormLookup(LookupTypes.LookupMaterials))
            {
                if (lookup_form.ShowDialog() == DialogResult.OK)
                {
                    r.Cells["OPM_MAT_KEY"].Value = lookup_form.KeyValue;

                    DataRowView drMGT;
                    drMGT = (DataRowView)oRDERSBindingSource.Current;
                    if ((drMGT == null))
                        return;

                    // The row receives the current order's key and the position key from
                    // textOP_POS_KEY together with the chosen material.
                    DataRowView dvrq = (DataRowView)oRPOSMATBindingSource.Current;
                    dvrq["OPM_OR_KEY"] = drMGT["OR_KEY"].ToString();
                    dvrq["OPM_POS_KEY"] = textOP_POS_KEY.Text.Trim();

                    // Called directly with the double-click arguments, which point at the
                    // OPM_MAT_KEY cell, so a picked key goes through the same duplicate and
                    // existence checks as one typed by hand.
                    CellEndEditORPOSMAT(e);

                    // Focus goes back to the key cell on failure and on to the quantity cell on
                    // success, in each case only if that cell is visible.
                    if (ErrorOPM_MAT_KEY)
                    {
                        if (dgvORPOSMAT["OPM_MAT_KEY", dgvORPOSMAT.CurrentCell.RowIndex].Visible)
                            dgvORPOSMAT.CurrentCell = dgvORPOSMAT["OPM_MAT_KEY", dgvORPOSMAT.CurrentCell.RowIndex];
                    }
                    else
                    {
                        if (dgvORPOSMAT["OPM_QTY", dgvORPOSMAT.CurrentCell.RowIndex].Visible)
                            dgvORPOSMAT.CurrentCell = dgvORPOSMAT["OPM_QTY", dgvORPOSMAT.CurrentCell.RowIndex];
                    }

                    dgvORPOSMAT.BeginEdit(true);
                    dgvORPOSMAT.NotifyCurrentCellDirty(true);
                    // On failure the chosen key is blanked, and the current cell moves to quantity
                    // and then back to the key.
                    if (ErrorOPM_MAT_KEY)
                    {
                        r.Cells["OPM_MAT_KEY"].Value = "";
                        if (dgvORPOSMAT["OPM_QTY", dgvORPOSMAT.CurrentCell.RowIndex].Visible)
                            dgvORPOSMAT.CurrentCell = dgvORPOSMAT["OPM_QTY", dgvORPOSMAT.CurrentCell.RowIndex];
                        if (dgvORPOSMAT["OPM_MAT_KEY", dgvORPOSMAT.CurrentCell.RowIndex].Visible)
                            dgvORPOSMAT.CurrentCell = dgvORPOSMAT["OPM_MAT_KEY", dgvORPOSMAT.CurrentCell.RowIndex];
                    }
                    // The save button is enabled whether or not validation passed.
                    btnSaveOrPostMat.Enabled = true;
                }
            }
        }

        private void dgvORPOSMAT_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            CellEndEditORPOSMAT(e);
        }

        /// <summary>
        /// Validates a non-empty OPM_MAT_KEY after editing. It rejects a key used in another row of
        /// the grid and a key with no MATERIALS row, setting ErrorOPM_MAT_KEY in both cases.
        /// Otherwise it copies the material's description and weight unit into the row. Here the
        /// flag is only set; LookUpdgvORPOSMATMaterials clears it.
        /// </summary>
        private void CellEndEditORPOSMAT(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == -1))
                return;

            if (dgvORPOSMAT.Columns[e.ColumnIndex].DataPropertyName == "OPM_MAT_KEY")
            {
                if (dgvORPOSMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    if (dgvORPOSMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                    {
                        try
                        {
                            // The duplicate scan skips the edited row and compares exact strings,
                            // so "abc" and "ABC" count as different keys.
                            foreach (System.Windows.Forms.DataGridViewRow r in dgvORPOSMAT.Rows)
                            {
                                if ((r.Index != e.RowIndex))
                                {
                                    if ((r.Cells["OPM_MAT_KEY"].Value != null))
                                    {
                                        if ((r.Cells["OPM_MAT_KEY"].Value.ToString() != ""))
                                        {
                                            if (r.Cells["OPM_MAT_KEY"].Value.ToString() == dgvORPOSMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                                            {
                                                MessageBoxes.ShowInfo("Šifra materiala že obstaja!");
                                                ErrorOPM_MAT_KEY = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            // ST holds the number of MATERIALS rows with this key; 0 means the key
                            // is unknown.
                            Int16 ST = 0;

                            using (var connection = new FbConnection(Global.DB.ConnectionString))
                            {
                                connection.Open();

                                using (var cmd = new FbCommand("SELECT COUNT(MAT_KEY) AS ST FROM MATERIALS where MAT_KEY = @MatKey", connection))
                                {
                                    cmd.Parameters.AddWithValue("@MatKey", dgvORPOSMAT.Rows[e.RowIndex].Cells["OPM_MAT_KEY"].Value.ToString());

                                    using (var reader = cmd.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            ST = Convert.ToInt16(reader["ST"].ToString());
                                        }
                                        reader.Close();
                                    }

                                }
                            }
                            
                            if (ST == 0)
                            {
                                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifra materiala, ki ste jo vnesli ne obstaja!"));
                                ErrorOPM_MAT_KEY = true;
                                return;
                            }


                            // The key is known, so a second query copies MAT_DESC and MAT_W_UN
                            // into the grid row's description and unit cells.
                            using (var connection = new FbConnection(Global.DB.ConnectionString))
                            {
                                connection.Open();

                                using (var cmd = new FbCommand("SELECT MAT_DESC, MAT_W_UN FROM MATERIALS where MAT_KEY = @MatKey", connection))
                                {
                                    cmd.Parameters.AddWithValue("@MatKey", dgvORPOSMAT.Rows[e.RowIndex].Cells["OPM_MAT_KEY"].Value.ToString());

                                    using (var reader = cmd.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            dgvORPOSMAT.Rows[e.RowIndex].Cells["OPM_MAT_DESC"].Value = reader["MAT_DESC"].ToString();
                                            dgvORPOSMAT.Rows[e.RowIndex].Cells["OPM_MAT_W_UN"].Value = reader["MAT_W_UN"].ToString();
                                        }
                                        reader.Close();
                                    }

                                }
                            }
                        }
                        catch (System.SystemException ex)
                        {
                            MessageBoxes.ShowErrorException(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the customer lookup and reads KeyValue whatever button closed it. A non-empty key
        /// replaces the customer and runs the customer Validated handler. The contact list is
        /// filtered to the customer in the text box either way, and the save button is enabled even
        /// when nothing was picked.
        /// </summary>
        private void oR_CUSTTextBox_Click(System.Object sender, System.EventArgs e)
        {
            CellValue2.Value2 = textOR_CUST.Text.Trim();
            string krc = string.Empty;

            using (var lookup_form = new FormLookup(LookupTypes.LookupCustomers))
            {
                lookup_form.ShowDialog();
                krc = lookup_form.KeyValue;
            }

            if (!string.IsNullOrEmpty(krc))
            {
                textOR_CUST.Text = krc;
                oR_CUSTTextBox_Validated(null, null);
                cUSTCONTACTSBindingSource.Filter = "CUCO_CUST_KEY = " + textOR_CUST.Text.Quoted();
            }

            cUSTCONTACTSBindingSource.Filter = "CUCO_CUST_KEY = " + textOR_CUST.Text.Quoted();
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Changes the project and its description only when the lookup ends with OK.
        /// </summary>
        private void txtOR_PROJECT_Click(System.Object sender, System.EventArgs e)
        {
            CellValue2.Value2 = txtOR_PROJECT.Text.Trim();

            using (var lookup_form = new FormLookup(LookupTypes.LookupProjects))
            {
                if (lookup_form.ShowDialog() == DialogResult.OK)
                {
                    txtOR_PROJECT.Text = lookup_form.KeyValue;
                    lblPR_DESC.Text = lookup_form.Description;
                    btnSave.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets the offer worker from the lookup's key when one was picked and shows that worker's
        /// name; save is enabled either way.
        /// </summary>
        private void oR_WORK_OFFERTextBox_Click(System.Object sender, System.EventArgs e)
        {
            CellValue2.Value2 = textOR_WORK_OFFER.Text.Trim();
            string workOF = string.Empty;

            using (var lookup_form = new FormLookup(LookupTypes.LookupWorkers))
            {
                lookup_form.ShowDialog();
                workOF = lookup_form.KeyValue;
            }

            if (!string.IsNullOrEmpty(workOF))
            {
                textOR_WORK_OFFER.Text = workOF;
                oR_WORK_OFFERTextBoxName.Text = WORKERS.GetName(workOF);
            }

            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same pattern as the offer worker, applied to the leader fields.
        /// </summary>
        private void oR_WORK_LEADERTextBox_Click(System.Object sender, System.EventArgs e)
        {
            CellValue2.Value2 = textOR_WORK_LEADER.Text.Trim();
            string workOF = string.Empty;

            using (var lookup_form = new FormLookup(LookupTypes.LookupWorkers))
            {
                lookup_form.ShowDialog();
                workOF = lookup_form.KeyValue;
            }

            if (!string.IsNullOrEmpty(workOF))
            {
                textOR_WORK_LEADER.Text = workOF;
                oR_WORK_LEADERTextBoxName.Text = WORKERS.GetName(workOF);
            }

            btnSave.Enabled = true;
        }

        /// <summary>
        /// Builds "$" followed by at most the last 12 characters of the machine name.
        /// "WORKSTATION-0042" (16 characters) starts at index 4 and gives "$STATION-0042"; "PC1"
        /// starts at index 0 and gives "$PC1".
        /// </summary>
        public static string GetDummyOrKey()
        {
            return string.Format("{0}{1}", "$", Environment.MachineName.Substring(Math.Max(0, Environment.MachineName.Length - 12)));
        }

        /// <summary>
        /// Runs when the shared date picker changes. It writes the picker's text into the current
        /// cell, and for the three date columns parses that text back into a DateTime. The DateTime
        /// is stored in both the picker and the cell, and the save button is enabled. A parse
        /// failure is reported by the catch.
        /// </summary>
        private void dtpDate_ValueChangeADVINVOICES(System.Object sender, System.EventArgs e)
        {
            try
            {
                dgvADVINVOICES.CurrentCell.Value = dtpDate.Text;
                if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE" |
                    dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_PAY" | dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_FIN")
                {
                    // A DBNull cell is left as it is and does not enable saving.
                    if (dgvADVINVOICES.CurrentCell.Value != DBNull.Value)
                    {
                        if ((dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE"))
                        {
                            DateTime d = Convert.ToDateTime(dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE"].Value.ToString());
                            dtpDate.Value = d;
                            dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE"].Value = d;
                        }
                        else if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_PAY")
                        {
                            DateTime d = Convert.ToDateTime(dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE_PAY"].Value.ToString());
                            dtpDate.Value = d;
                            dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE_PAY"].Value = d;
                        }
                        else if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_FIN")
                        {
                            DateTime d = Convert.ToDateTime(dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE_FIN"].Value.ToString());
                            dtpDate.Value = d;
                            dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_DATE_FIN"].Value = d;
                        }

                        btnSaveADVINVOICES.Enabled = true;
                    }
                }
            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// For the three date columns, the picker is placed at the top-left corner of the edited
        /// cell, given that column's width, and shown. Editing any other column hides it. The
        /// column is chosen from the grid's current cell, not from the event arguments.
        /// </summary>
        private void dgvADVINVOICES_CellBeginEdit(System.Object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if ((e.ColumnIndex == -1))
                    return;
                if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE" |
                    dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_PAY" | dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_FIN")
                {
                    dtpDate.Location = dgvADVINVOICES.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location;
                    dtpDate.Visible = true;
                    if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE")
                    {
                        dtpDate.Width = dgvADVINVOICES.Columns["ADI_DATE"].Width;
                    }
                    if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_PAY")
                    {
                        dtpDate.Width = dgvADVINVOICES.Columns["ADI_DATE_PAY"].Width;
                    }
                    if (dgvADVINVOICES.Columns[dgvADVINVOICES.CurrentCellAddress.X].DataPropertyName == "ADI_DATE_FIN")
                    {
                        dtpDate.Width = dgvADVINVOICES.Columns["ADI_DATE_FIN"].Width;
                    }
                    btnSaveADVINVOICES.Enabled = true;
                }
                else
                {
                    dtpDate.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the picker when an edit ends and tidies amount cells. ADI_VALUE keeps up to three
        /// decimals and ADI_VAL_BOOK up to two, so "12.5000" is written back as "12.5". Parsing and
        /// output use the current culture.
        /// </summary>
        private void dgvADVINVOICES_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == -1))
                return;
            dtpDate.Visible = false;
            if ((dgvADVINVOICES.Columns[e.ColumnIndex].DataPropertyName == "ADI_VALUE"))
            {
                if (dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VALUE"].Value != null &&
                    dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VALUE"].Value.ToString() != "")
                {
                    double value = double.Parse(dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VALUE"].Value.ToString());
                    dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex]
                        .Cells["ADI_VALUE"].Value = value.ToString("0.###");
                }
            }
            else if ((dgvADVINVOICES.Columns[e.ColumnIndex].DataPropertyName == "ADI_VAL_BOOK"))
            {
                if (dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VAL_BOOK"].Value != null &&
                    dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VAL_BOOK"].Value.ToString() != "")
                {
                    double value = double.Parse(dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex].Cells["ADI_VAL_BOOK"].Value.ToString());
                    dgvADVINVOICES.Rows[dgvADVINVOICES.CurrentCell.RowIndex]
                        .Cells["ADI_VAL_BOOK"].Value = value.ToString("0.##");
                }
            }
        }

        /// <summary>
        /// Changes only the display of the two amount columns to two decimals with group
        /// separators; 1234.5 shows as "1,234.50" under an en-US culture. Column 0 is skipped as
        /// well as -1.
        /// </summary>
        private void dgvADVINVOICES_CellFormatting(System.Object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex <= 0)
                {
                    return;
                }

                if (!(dgvADVINVOICES.Columns[e.ColumnIndex].DataPropertyName == "ADI_VALUE" | 
                      dgvADVINVOICES.Columns[e.ColumnIndex].DataPropertyName == "ADI_VAL_BOOK"))
                {
                    return;
                }

                if (e.Value == null || e.Value.ToString() == "")
                {
                    return;
                }

                // A value that does not parse throws here and is reported instead of being
                // formatted.
                double.Parse(e.Value.ToString());
                e.Value = string.Format("{0:N2}", double.Parse(e.Value.ToString()));
            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A click on an empty area of the grid (hit type None) commits the pending edit and saves
        /// every changed table in dataSet1 through tableAdapterManager. It then hides the picker
        /// and disables the save button; read-only mode skips all of this.
        /// </summary>
        private void dgvADVINVOICES_MouseClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readOnlyPermission)
            {
                return;
            }

            try
            {
                DataGridView.HitTestInfo hit_test = dgvADVINVOICES.HitTest(e.X, e.Y);
                if (hit_test.Type == DataGridViewHitTestType.None)
                {
                    this.Validate();
                    aDVINVOICESBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);
                    dtpDate.Visible = false;
                    btnSaveADVINVOICES.Enabled = false;
                }
            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Hides the picker so it does not stay over a cell whose value the grid rejected.
        /// </summary>
        private void dgvADVINVOICES_DataError(System.Object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            dtpDate.Visible = false;
        }

        /// <summary>
        /// Only a double-click on an OM_MAT_KEY data cell opens the material lookup; header cells
        /// and read-only mode are ignored.
        /// </summary>
        private void dgvORMATERIALS_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((readOnlyPermission))
                return;
            if ((e.ColumnIndex == -1) || (e.RowIndex == -1))
                return;
            if (dgvORMATERIALS.Columns[e.ColumnIndex].DataPropertyName == "OM_MAT_KEY")
                LookUpORMATERIALS(e);
        }

        /// <summary>
        /// Delegates to CellEndEditORMATERIALS for the validation of the edited cell.
        /// </summary>
        private void dgvORMATERIALS_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            CellEndEditORMATERIALS(e);
        }
    }
}
