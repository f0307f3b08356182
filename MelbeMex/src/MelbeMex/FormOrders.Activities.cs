/*
 * Handles editing of three activity grids on the order form: order activities (dgvORACTIVITIES),
 * position activities (dgvORPOSACT) and element activities (dgvORELEMACT). Each grid is bound
 * through a BindingSource to a table in dataSet1. In each grid, F9 on the key cell, or a
 * double-click where that handler is wired, opens FormLookup for activities. The chosen key and
 * description are written into the row, the description is re-read from the ACTIVITIES table
 * through Firebird, the edit is pushed down to the DataRow, and the grid's save button is enabled.
 * Saving first drops rows with an empty activity key and then calls tableAdapterManager.UpdateAll.
 * Deleting removes the selected grid rows and updates that one table through its adapter. The
 * remaining button handlers set CurrentAction and return DialogResult.OK to the caller, or reload
 * default values for an element row.
 */
namespace MelbeMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using AlsaZo;
    using VelraLin;
    using VelraLin.LanguageSupport;

    public partial class FormOrders : Form
    {
        #region ORACTIVITIES Griding

        /// <summary>
        /// Key handler for the order-activities grid. F9 opens the lookup only when the current
        /// column is bound to OA_ACT_KEY. Any other key pressed without Ctrl, and Ctrl+V, count as
        /// an edit and enable the save button. Other Ctrl combinations such as Ctrl+C leave the
        /// button as it is. F9 itself enables nothing; the lookup enables the button only when the
        /// dialog returns OK.
        /// </summary>
        private void dgvORACTIVITIES_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Read-only users get neither the lookup nor the save button.
            if (readOnlyPermission)
                return;

            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvORACTIVITIES.Columns[dgvORACTIVITIES.CurrentCellAddress.X].DataPropertyName == "OA_ACT_KEY")
                    {
                        // CurrentCellAddress gives X as the column and Y as the row. These are
                        // wrapped as cell event args so the lookup, and the CellEndEditMatAct call
                        // inside it, see the same column check they would get from a real cell
                        // event.
                        DataGridViewCellEventArgs key = new DataGridViewCellEventArgs(dgvORACTIVITIES.CurrentCellAddress.X, dgvORACTIVITIES.CurrentCellAddress.Y);
                        this.LookUpActivities(key);
                    }
                }

                if (e.KeyCode != Keys.F9 && e.Control == false)
                {
                    btnSaveOrActivities.Enabled = true;
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSaveOrActivities.Enabled = true;
                }


            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Shows the activity lookup for the current row of the order-activities grid. The row
        /// comes from CurrentCell, not from e. Before the dialog opens, the row's existing key, if
        /// any, is copied into CellValue2.Value2. When the dialog returns OK, the chosen key and
        /// description are written, the description is re-read from the database, and the row is
        /// committed. When it is cancelled, a row whose key is still empty is removed. In every
        /// case, finally resets Key.sKey.
        /// </summary>
        private void LookUpActivities(DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow curRow = dgvORACTIVITIES.Rows[dgvORACTIVITIES.CurrentCell.RowIndex];
                if (curRow.Cells["OA_ACT_KEY"].Value != null)
                {
                    // Only a non-null key is copied, so a brand-new row leaves CellValue2.Value2
                    // unchanged.
                    CellValue2.Value2 = curRow.Cells["OA_ACT_KEY"].Value.ToString();
                }
                using (FormLookup fcl = new FormLookup(LookupTypes.LookupActivities))
                {
                    if (fcl.ShowDialog() == DialogResult.OK)
                    {
                        curRow.Cells["OA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["ACT_DESC"].Value = fcl.Description;

                        // This call queries the database only when e's column is OA_ACT_KEY, which
                        // the F9 path guarantees. It overwrites ACT_DESC with the description from
                        // ACTIVITIES, or with an empty string when no row there matches.
                        CellEndEditMatAct(e);


                        // The dialog's values are written again so they win over the database
                        // lookup. Example: if key "A1" has no ACTIVITIES row, the previous call
                        // blanks ACT_DESC, and this line restores the description the dialog
                        // returned.
                        curRow.Cells["OA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["ACT_DESC"].Value = fcl.Description;

                        // The grid-level EndEdit commits the cell values.
                        // CurrencyManager.EndCurrentEdit then pushes the row into the underlying
                        // DataRowView, so the DataRow holds the new key before any save reads it.
                        dgvORACTIVITIES.CurrentRow.DataGridView.EndEdit();
                        dgvORACTIVITIES.EndEdit();
                        CurrencyManager cm = (CurrencyManager)dgvORACTIVITIES.BindingContext[dgvORACTIVITIES.DataSource, dgvORACTIVITIES.DataMember];
                        cm.EndCurrentEdit();

                        // Focus moves to OA_DIFF_FAC only when that cell is visible, because
                        // WinForms throws when CurrentCell is set to a cell in a hidden column.
                        if (dgvORACTIVITIES["OA_DIFF_FAC", dgvORACTIVITIES.CurrentCell.RowIndex].Visible == true)
                        {
                            dgvORACTIVITIES.CurrentCell = dgvORACTIVITIES["OA_DIFF_FAC", dgvORACTIVITIES.CurrentCell.RowIndex];
                        }
                        // Marking the cell dirty and ending the edit again commits whatever the
                        // focus move left pending. The save button is then enabled, so the user
                        // still has to save.
                        dgvORACTIVITIES.NotifyCurrentCellDirty(true);
                        dgvORACTIVITIES.EndEdit();
                        btnSaveOrActivities.Enabled = true;
                    }
                    else
                    {
                        // Cancel path. The Count check keeps RemoveCurrent away from an empty
                        // source, and the CurrentCell check keeps the row lookup away from a
                        // missing cell.
                        if (oRACTIVITIESBindingSource.Count != 0 && dgvORACTIVITIES.CurrentCell != null)
                        {
                            DataGridViewRow dgvR = dgvORACTIVITIES.Rows[dgvORACTIVITIES.CurrentCell.RowIndex];
                            // Only rows without a key are dropped on cancel. Example: a new blank
                            // row whose lookup was cancelled disappears, while an existing row
                            // with key "A1" stays.
                            if (string.IsNullOrEmpty(dgvR.Cells["OA_ACT_KEY"].Value.ToString()))
                            {
                                oRACTIVITIESBindingSource.RemoveCurrent();
                            }
                        }
                    }
                }
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
            finally
            {
                // Runs after both the OK and cancel paths, and also after an exception.
                Key.sKey = string.Empty;
            }
        }


        /// <summary>
        /// The Delete key goes to DeleteOrAct, which asks for confirmation before removing
        /// anything.
        /// </summary>
        private void dgvORACTIVITIES_KeyDown(object sender, KeyEventArgs e)
        {
            if (readOnlyPermission)
                return;

            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteOrAct();
            }
        }

        /// <summary>
        /// A click on any column header, including one meant for sorting, saves the grid.
        /// </summary>
        private void dgvORACTIVITIES_MouseClick(object sender, MouseEventArgs e)
        {
            if (readOnlyPermission)
                return;

            DataGridView.HitTestInfo hitTestInfo = dgvORACTIVITIES.HitTest(e.X, e.Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                this.SaveOrAct();
        }

        /// <summary>
        /// Shows OA_QTY with three decimals; for example, 2.5 is displayed as "2.500" using the
        /// current culture's separator. Column 0 is skipped by the &gt; 0 test. Null and empty
        /// values are passed through unchanged.
        /// </summary>
        private void dgvORACTIVITIES_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0 && dgvORACTIVITIES.Columns[e.ColumnIndex].DataPropertyName == "OA_QTY")
            {
                if (e.Value != null)
                {
                    if(e.Value.ToString() != "")
                    {
                        double d = double.Parse(e.Value.ToString());
                        e.Value = d.ToString("f3");
                    }
                }
            }
        }
        /// <summary>
        /// Asks for confirmation, then deletes the selected rows of the order-activities grid and
        /// writes only the ORACTIVITIES table back. The prompt's title uses the tabPageMaterials
        /// caption after its first "/", followed by the form title. Example: "Order/Activities"
        /// gives "Activities --&gt; " plus the title. With no "/", IndexOf returns -1, the
        /// substring starts at 0 and the whole caption is used. The prompt names the current row's
        /// key and description, while deletion acts on every selected row.
        /// </summary>
        private void DeleteOrAct()
        {
            try
            {
                //Read information about the selected element.
                DataRowView drv = (DataRowView)oRACTIVITIESBindingSource.Current;
                // With no current row there is nothing to name in the prompt, so the method
                // returns without asking.
                if (null == drv)
                    return;

                DialogResult result = MessageBoxes.ShowDelete(null, this.tabPageMaterials.Text.Substring(this.tabPageMaterials.Text.IndexOf("/") + 1, this.tabPageMaterials.Text.Length - this.tabPageMaterials.Text.IndexOf("/") - 1)
                                                                    + " --> " + this.Text, drv["OA_ACT_KEY"] + "-" + drv["ACT_DESC"]);

                // Grid rows are removed first, then Validate and EndEdit flush pending edits. The
                // adapter's Update then sends the deletions for this one table only.
                if (result == DialogResult.Yes)
                {
                    // Delete the selected rows.
                    foreach (DataGridViewRow row in dgvORACTIVITIES.SelectedRows)
                        dgvORACTIVITIES.Rows.RemoveAt(row.Index);

                    //Enforces data constraint. 
                    this.Validate();
                    //Commit changes.
                    oRACTIVITIESBindingSource.EndEdit();
                    //Save changes in the database.
                    this.oRACTIVITIESTableAdapter.Update(this.dataSet1.ORACTIVITIES);
                }
            }
            catch (SystemException systemException)
            {
                // Database exceptions
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Commits pending edits, drops every live row whose OA_ACT_KEY is empty, and saves the
        /// whole dataset through tableAdapterManager.UpdateAll. The order matters: the grid's
        /// EndEdit and the BindingSource's EndEdit must run first so that typed values are already
        /// in the DataRows when they are checked.
        /// </summary>
        private void SaveOrAct()
        {
            try
            {
                dgvORACTIVITIES.EndEdit();
                // Enforces data constraint. 
                this.Validate();
                //Commit changes
                this.oRACTIVITIESBindingSource.EndEdit();
                // Rows are collected first and removed afterwards, because removing from Rows
                // inside the foreach would change the collection being enumerated and throw.
                List<DataRow> drToRemove = new List<DataRow>();
                //Going through all rows
                foreach (DataRow dr in this.dataSet1.ORACTIVITIES.Rows)
                {
                    // Deleted rows are skipped because reading a column of a Deleted row throws.
                    // Both DBNull and "" become string.Empty through ToString, so either kind of
                    // key marks the row for removal.
                    if (dr.RowState != DataRowState.Deleted && dr["OA_ACT_KEY"].ToString() == string.Empty)
                    {
                        //Adding the rows(Empty activities) that should be removed to a List
                        drToRemove.Add(dr);
                    }
                }

                //Removing all Rows from Dataset
                foreach (DataRow dr1 in drToRemove)
                {
                    // Rows.Remove takes the row out of the table outright instead of marking it
                    // Deleted. UpdateAll therefore sends nothing to the database for it.
                    this.dataSet1.ORACTIVITIES.Rows.Remove(dr1);
                }

                //Save changes in the database
                tableAdapterManager.UpdateAll(dataSet1);
                // The button is disabled only after UpdateAll succeeds. If the save throws, the
                // catch shows the error and the button stays enabled.
                btnSaveOrActivities.Enabled = false;
                
            }
            catch (SystemException systemException)
            {
                // Database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        private void btnSaveOrActivities_Click(object sender, EventArgs e)
        {
            this.SaveOrAct();
        }

        private void btnDeleteOrActivities_Click(object sender, EventArgs e)
        {
            this.DeleteOrAct();
        }

        /// <summary>
        /// Refreshes ACT_DESC from the database after the key cell of the order-activities grid
        /// changes. Header cells, where an index is -1, are ignored, as are other columns and null
        /// keys. A new Firebird connection is opened for each call. The key is passed as a
        /// parameter, and the first matching row's ACT_DESC is used. Example: key "A1" with no
        /// match in ACTIVITIES sets ACT_DESC to "".
        /// </summary>
        private void CellEndEditMatAct(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;

            if (dgvORACTIVITIES.Columns[e.ColumnIndex].DataPropertyName == "OA_ACT_KEY" && dgvORACTIVITIES.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    string text = dgvORACTIVITIES.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    string actDesc = string.Empty;
                    con.Open();
                    using (FbCommand cmd3 = new FbCommand(" SELECT ACT_DESC FROM ACTIVITIES " + " WHERE ACT_KEY = @ACT_KEY", con))
                    {
                        cmd3.Parameters.AddWithValue("@ACT_KEY", text);
                        using (FbDataReader rdr = cmd3.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                actDesc = rdr["ACT_DESC"].ToString();
                            }
                            rdr.Close();
                        }
                    }
                    con.Close();
                    // The cell is written after the reader and connection are closed, so the grid
                    // update does not depend on the connection being open.
                    dgvORACTIVITIES.Rows[e.RowIndex].Cells["ACT_DESC"].Value = actDesc;
                }
            }
        }
        #endregion ORACTIVITIES Grid
        #region ORPOSACT Griding

        /// <summary>
        /// A double-click opens the activity lookup only on the OPA_ACT_KEY column. Row-header
        /// clicks, where ColumnIndex is -1, return before the column lookup.
        /// </summary>
        private void dgvORPOSACT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (readOnlyPermission)
                return;

            if (e.ColumnIndex == -1)
                return;

            if (dgvORPOSACT.Columns[e.ColumnIndex].DataPropertyName == "OPA_ACT_KEY")
            {
                LookUpActivitiesOrPosAct(e);
            }
        }

        /// <summary>
        /// After the user types a key directly into the cell, this re-reads its description from
        /// ACTIVITIES.
        /// </summary>
        private void dgvORPOSACT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CellEndEditOrPosAct(e);
        }

        /// <summary>
        /// Attaching a handler, even an empty one, stops the DataGridView from showing its own
        /// error dialog for values it cannot parse or format.
        /// </summary>
        private void dgvORPOSACT_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// While a cell is being edited, the text box editing control has the keyboard focus, so
        /// keys do not reach the grid's own PreviewKeyDown. Hooking the editing control lets F9
        /// open the lookup during editing. The grid reuses editing controls, so the handler is
        /// removed before it is added; otherwise it could be attached twice and fire twice for one
        /// key.
        /// </summary>
        private void dgvORPOSACT_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                if (tb != null)
                {
                    tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORPOSACT_PreviewKeyDown);
                    tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORPOSACT_PreviewKeyDown);
                }
            }
        }
        /// <summary>
        /// Same key rules as the order-activities grid, but for OPA_ACT_KEY and btnSaveOrPosAct.
        /// The sender may be the editing control, so the column is read from the grid's
        /// CurrentCellAddress.
        /// </summary>
        private void dgvORPOSACT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (readOnlyPermission)
                return;

            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvORPOSACT.Columns[dgvORPOSACT.CurrentCellAddress.X].DataPropertyName == "OPA_ACT_KEY")
                    {
                        DataGridViewCellEventArgs key = new DataGridViewCellEventArgs(dgvORPOSACT.CurrentCellAddress.X, dgvORPOSACT.CurrentCellAddress.Y);
                        this.LookUpActivitiesOrPosAct(key);
                    }
                }

                if (e.KeyCode != Keys.F9 && e.Control == false)
                {
                    btnSaveOrPosAct.Enabled = true;
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSaveOrPosAct.Enabled = true;
                }
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Lookup for the position-activities grid; it works like LookUpActivities on the OPA_
        /// columns. On OK, the description is refreshed from the database and then overwritten
        /// again with the dialog's values. On cancel, a row with an empty OPA_ACT_KEY is removed.
        /// </summary>
        private void LookUpActivitiesOrPosAct(DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow curRow = dgvORPOSACT.Rows[dgvORPOSACT.CurrentCell.RowIndex];
                if (curRow.Cells["OPA_ACT_KEY"].Value != null)
                {
                    CellValue2.Value2 = curRow.Cells["OPA_ACT_KEY"].Value.ToString();
                }
                using (FormLookup fcl = new FormLookup(LookupTypes.LookupActivities))
                {
                    if (fcl.ShowDialog() == DialogResult.OK)
                    {
                        curRow.Cells["OPA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["OPA_ACT_DESC"].Value = fcl.Description;

                        // This fills OPA_ACT_DESC from ACTIVITIES, or with "" when there is no
                        // match. The next two lines then restore the dialog's values.
                        CellEndEditOrPosAct(e);

                        curRow.Cells["OPA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["OPA_ACT_DESC"].Value = fcl.Description;

                        dgvORPOSACT.CurrentRow.DataGridView.EndEdit();
                        dgvORPOSACT.EndEdit();

                        // Pushes the grid's values into the bound DataRow, so that SaveOrPosAct
                        // sees the chosen key.
                        CurrencyManager cm = (CurrencyManager)dgvORPOSACT.BindingContext[dgvORPOSACT.DataSource, dgvORPOSACT.DataMember];
                        cm.EndCurrentEdit();

                        // The visibility check keeps the CurrentCell assignment from throwing when
                        // OPA_DIFF_FAC is hidden.
                        if (dgvORPOSACT["OPA_DIFF_FAC", dgvORPOSACT.CurrentCell.RowIndex].Visible == true)
                        {
                            dgvORPOSACT.CurrentCell = dgvORPOSACT["OPA_DIFF_FAC", dgvORPOSACT.CurrentCell.RowIndex];
                        }
                        dgvORPOSACT.NotifyCurrentCellDirty(true);
                        dgvORPOSACT.EndEdit();
                        btnSaveOrPosAct.Enabled = true;
                    }
                    else
                    {
                        if (oRPOSACTBindingSource.Count != 0 && dgvORPOSACT.CurrentCell != null)
                        {
                            DataGridViewRow dgvR = dgvORPOSACT.Rows[dgvORPOSACT.CurrentCell.RowIndex];
                            // Only rows left without a key after a cancelled lookup are removed.
                            if (dgvR.Cells["OPA_ACT_KEY"].Value.ToString() == string.Empty)
                            {
                                oRPOSACTBindingSource.RemoveCurrent();
                            }
                        }
                    }
                }
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
            finally
            {
                // Key.sKey is reset whether the dialog was accepted, cancelled or failed.
                Key.sKey = string.Empty;
            }
        }

        private void dgvORPOSACT_KeyDown(object sender, KeyEventArgs e)
        {
            if (readOnlyPermission)
                return;

            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteOrPosAct();
            }
         }

        /// <summary>
        /// A click on any column header of the position-activities grid saves it.
        /// </summary>
        private void dgvORPOSACT_MouseClick(object sender, MouseEventArgs e)
        {
            if (readOnlyPermission)
                return;

            DataGridView.HitTestInfo hit = dgvORPOSACT.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                this.SaveOrPosAct();
        }

        /// <summary>
        /// Shows OPA_QTY with three decimals; for example, 12 becomes "12.000". Null and empty
        /// cells are left as they are.
        /// </summary>
        private void dgvORPOSACT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0 && dgvORPOSACT.Columns[e.ColumnIndex].DataPropertyName == "OPA_QTY")
            {
                if (e.Value != null)
                {
                    if (e.Value.ToString() != "")
                    {
                        double d = double.Parse(e.Value.ToString());
                        e.Value = d.ToString("f3");
                    }
                }
            }
        }
        /// <summary>
        /// Confirms and deletes the selected position-activity rows, then updates only ORPOSACT.
        /// The prompt title is the tabPozMaterial caption after its first "/", followed by the
        /// tabPozicije caption and the form title, each separated by " --&gt; ".
        /// </summary>
        private void DeleteOrPosAct()
        {
            try
            {
                //Read information about the selected element.
                DataRowView drv = (DataRowView)oRPOSACTBindingSource.Current;
                if (null == drv)
                    return;
                DialogResult result = MessageBoxes.ShowDelete(null, this.tabPozMaterial.Text.Substring(this.tabPozMaterial.Text.IndexOf("/") + 1, this.tabPozMaterial.Text.Length - this.tabPozMaterial.Text.IndexOf("/") - 1)
                                                                    + " --> " + this.tabPozicije.Text + " --> " + this.Text, drv["OPA_ACT_KEY"] + "-" + drv["OPA_ACT_DESC"]);
                if (result == DialogResult.Yes)
                {
                    // Delete the selected rows.
                    foreach (DataGridViewRow row in dgvORPOSACT.SelectedRows)
                        dgvORPOSACT.Rows.RemoveAt(row.Index);

                    //Enforces data constraint. 
                    this.Validate();
                    //Commit changes.
                    oRPOSACTBindingSource.EndEdit();
                    //Save changes in the database.
                    this.oRPOSACTTableAdapter.Update(this.dataSet1.ORPOSACT);
                }
            }
            catch (SystemException systemException)
            {
                // Database exceptions
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Same save sequence as SaveOrAct, applied to ORPOSACT. Pending edits are committed, live
        /// rows with an empty OPA_ACT_KEY are removed from the table without a database delete, and
        /// UpdateAll saves the full dataset.
        /// </summary>
        private void SaveOrPosAct()
        {
            try
            {
                dgvORPOSACT.EndEdit();
                // Enforces data constraint. 
                this.Validate();
                //Commit changes
                this.oRPOSACTBindingSource.EndEdit();
                List<DataRow> drToRemove = new List<DataRow>();
                //Going through all rows
                foreach (DataRow dr in dataSet1.ORPOSACT.Rows)
                {
                    // Deleted rows are excluded because their column values cannot be read.
                    if (dr.RowState != DataRowState.Deleted && dr["OPA_ACT_KEY"].ToString() == string.Empty)
                    {
                        //Adding the rows(Empty activities) that should be removed to a List
                        drToRemove.Add(dr);
                    }
                }

                //Removing all Rows from Dataset
                foreach (DataRow dr1 in drToRemove)
                {
                    this.dataSet1.ORPOSACT.Rows.Remove(dr1);
                }

                //Save changes in the database
                tableAdapterManager.UpdateAll(dataSet1);
                // Reached only when UpdateAll did not throw.
                btnSaveOrPosAct.Enabled = false;
            }
            catch (SystemException systemException)
            {
                // Database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        private void btnSaveOrPosAct_Click(object sender, EventArgs e)
        {
            this.SaveOrPosAct();
        }

        private void btnDeleteOrPosAct_Click(object sender, EventArgs e)
        {
            this.DeleteOrPosAct();
        }

        /// <summary>
        /// Fills OPA_ACT_DESC from ACTIVITIES when the edited cell is OPA_ACT_KEY and holds a
        /// value. If no activity matches, the description becomes "".
        /// </summary>
        private void CellEndEditOrPosAct(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;

            if (dgvORPOSACT.Columns[e.ColumnIndex].DataPropertyName == "OPA_ACT_KEY" && dgvORPOSACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    string text = dgvORPOSACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    string actDesc = string.Empty;
                    con.Open();
                    // The key goes in as a parameter, so its text is never spliced into the SQL.
                    using (FbCommand cmd3 = new FbCommand(" SELECT ACT_DESC FROM ACTIVITIES " + " WHERE ACT_KEY = @ACT_KEY", con))
                    {
                        cmd3.Parameters.AddWithValue("@ACT_KEY", text);
                        using (FbDataReader rdr = cmd3.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                actDesc = rdr["ACT_DESC"].ToString();
                            }
                            rdr.Close();
                        }
                    }
                    con.Close();
                    dgvORPOSACT.Rows[e.RowIndex].Cells["OPA_ACT_DESC"].Value = actDesc;
                }
            }
        }
        #endregion ORPOSACT Grid
        #region ORELEMENTSACT Griding

        /// <summary>
        /// The Delete key, with or without Ctrl, confirms and deletes the selected element-activity
        /// rows, then updates only ORELEMACT. The prompt title combines the tabPozMaterial caption
        /// after its first "/", the tabElementi caption and the form title. Here the try block
        /// covers only the deletion and the update, not the building of the prompt.
        /// </summary>
        private void dgvORELEMACT_KeyDown(object sender, KeyEventArgs e)
        {
            if (readOnlyPermission)
                return;

            if (e.KeyCode == Keys.Delete && e.Control || e.KeyCode == Keys.Delete)
            {
                //Read information about the selected element.
                DataRowView drv = (DataRowView)oRELEMACTBindingSource.Current;
                // Without a current row, no prompt is shown.
                if (null == drv)
                    return;
                DialogResult result = MessageBoxes.ShowDelete(null, this.tabPozMaterial.Text.Substring(this.tabPozMaterial.Text.IndexOf("/") + 1, this.tabPozMaterial.Text.Length - this.tabPozMaterial.Text.IndexOf("/") - 1)
                                                                    + " --> " + this.tabElementi.Text + " --> " + this.Text, drv["OEA_ACT_KEY"] + " - " + drv["OEA_ACT_DESC"]);

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // Delete the selected rows.
                        foreach (DataGridViewRow row in dgvORELEMACT.SelectedRows)
                        {
                            dgvORELEMACT.Rows.RemoveAt(row.Index);
                        }

                        //Enforces data constraint. 
                        this.Validate();
                        //Commit changes.
                        oRELEMACTBindingSource.EndEdit();
                        //Save changes in the database.
                        this.oRELEMACTTableAdapter.Update(this.dataSet1.ORELEMACT);
                    }
                    catch (SystemException systemException)
                    {
                        // Database exceptions
                        MessageBoxes.ShowErrorException(systemException);
                    }
                }
            }
        }

        /// <summary>
        /// A click on any column header of the element-activities grid saves it.
        /// </summary>
        private void dgvORELEMACT_MouseClick(object sender, MouseEventArgs e)
        {
            if (readOnlyPermission)
                return;

            DataGridView.HitTestInfo hit = dgvORELEMACT.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                this.SaveOrElemAct();
        }

        /// <summary>
        /// Saves the element activities. Validate and the BindingSource's EndEdit commit the
        /// current edit. Live rows with an empty OEA_ACT_KEY are then removed without a database
        /// delete, and UpdateAll saves the whole dataset. On success it disables btnSaveOrElements,
        /// the same button that btnLoadDefault_Click enables.
        /// </summary>
        private void SaveOrElemAct()
        {
            try
            {
                // Enforces data constraint. 
                this.Validate();
                //Commit changes
                this.oRELEMACTBindingSource.EndEdit();
                List<DataRow> drToRemove = new List<DataRow>();
                //Going through all rows
                foreach (DataRow dr in dataSet1.ORELEMACT.Rows)
                {
                    // DBNull and "" keys both match, because ToString returns string.Empty for
                    // DBNull.
                    if (dr.RowState != DataRowState.Deleted && dr["OEA_ACT_KEY"].ToString() == string.Empty)
                    {
                        //Adding the rows(Empty activities) that should be removed to a List
                        drToRemove.Add(dr);
                    }
                }

                //Removing all Rows from Dataset
                foreach (DataRow dr1 in drToRemove)
                {
                    // Removal happens outside the first loop, so the Rows collection is not
                    // modified while it is being enumerated.
                    this.dataSet1.ORELEMACT.Rows.Remove(dr1);
                }

                //Save changes in the database
                tableAdapterManager.UpdateAll(dataSet1);

                btnSaveOrElements.Enabled = false;
            }
            catch (SystemException systemException)
            {
                // Database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }


        

        /// <summary>
        /// Opens the activity lookup when a cell in the OEA_ACT_KEY column is double-clicked; cells
        /// in other columns are ignored.
        /// </summary>
        private void dgvORELEMACT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (readOnlyPermission)
                return;

            if (e.ColumnIndex == -1)
                return;

            if (dgvORELEMACT.Columns[e.ColumnIndex].DataPropertyName == "OEA_ACT_KEY")
            {
                LookUpActivitiesORELEMACT(e);
            }
        }

        private void dgvORELEMACT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Typing a key by hand refreshes OEA_ACT_DESC in the same way the lookup does.
            CellEndEditORELEMACT(e);
        }

        /// <summary>
        /// An empty handler suppresses the grid's default error dialog for this grid.
        /// </summary>
        private void dgvORELEMACT_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Routes keys from the cell's editing text box to the F9 handler. Removing the handler
        /// before adding it keeps one subscription per reused editing control.
        /// </summary>
        private void dgvORELEMACT_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                if (tb != null)
                {
                    tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORELEMACT_PreviewKeyDown);
                    tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORELEMACT_PreviewKeyDown);
                }
            }
        }

        /// <summary>
        /// F9 on OEA_ACT_KEY opens the lookup. Plain keys and Ctrl+V enable btnSaveOrElements.
        /// </summary>
        private void dgvORELEMACT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (readOnlyPermission)
                return;

            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvORELEMACT.Columns[dgvORELEMACT.CurrentCellAddress.X].DataPropertyName == "OEA_ACT_KEY")
                    {
                        DataGridViewCellEventArgs key = new DataGridViewCellEventArgs(dgvORELEMACT.CurrentCellAddress.X, dgvORELEMACT.CurrentCellAddress.Y);
                        this.LookUpActivitiesORELEMACT(key);
                    }
                }

                if (e.KeyCode != Keys.F9 && e.Control == false)
                {
                    btnSaveOrElements.Enabled = true;
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSaveOrElements.Enabled = true;
                }
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Lookup for the element-activities grid. On OK, it writes the key and description,
        /// refreshes the description from the database, restores the dialog's values, commits the
        /// row, moves focus to OEA_DIFF_FAC when that column is visible, and enables the save
        /// button. There is no cancel branch here, so a blank row stays in place after a cancelled
        /// lookup until SaveOrElemAct drops it.
        /// </summary>
        private void LookUpActivitiesORELEMACT(DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow curRow = dgvORELEMACT.Rows[dgvORELEMACT.CurrentCell.RowIndex];
                if (curRow.Cells["OEA_ACT_KEY"].Value != null)
                {
                    CellValue2.Value2 = curRow.Cells["OEA_ACT_KEY"].Value.ToString();
                }
                using (FormLookup fcl = new FormLookup(LookupTypes.LookupActivities))
                {
                    if (fcl.ShowDialog() == DialogResult.OK)
                    {
                        curRow.Cells["OEA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["OEA_ACT_DESC"].Value = fcl.Description;

                        // This may blank OEA_ACT_DESC when no ACTIVITIES row matches, which is why
                        // the next lines write the dialog values again.
                        CellEndEditORELEMACT(e);

                        curRow.Cells["OEA_ACT_KEY"].Value = fcl.KeyValue;
                        curRow.Cells["OEA_ACT_DESC"].Value = fcl.Description;

                        dgvORELEMACT.CurrentRow.DataGridView.EndEdit();
                        dgvORELEMACT.EndEdit();
                        // EndCurrentEdit moves the values from the grid into the bound DataRow.
                        CurrencyManager cm = (CurrencyManager)dgvORELEMACT.BindingContext[dgvORELEMACT.DataSource, dgvORELEMACT.DataMember];
                        cm.EndCurrentEdit();

                        // The visibility check keeps the CurrentCell assignment from throwing on a
                        // hidden column.
                        if (dgvORELEMACT["OEA_DIFF_FAC", dgvORELEMACT.CurrentCell.RowIndex].Visible == true)
                        {
                            dgvORELEMACT.CurrentCell = dgvORELEMACT["OEA_DIFF_FAC", dgvORELEMACT.CurrentCell.RowIndex];
                        }
                        dgvORELEMACT.NotifyCurrentCellDirty(true);
                        dgvORELEMACT.EndEdit();
                        btnSaveOrElements.Enabled = true;
                    }
                }
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
            finally
            {
                // Key.sKey is cleared after every lookup, whatever the outcome.
                Key.sKey = string.Empty;
            }
        }

        /// <summary>
        /// Looks up ACT_DESC for the key in OEA_ACT_KEY and writes it to OEA_ACT_DESC, or writes ""
        /// when there is no match. Cells in other columns, null keys and column index -1 do
        /// nothing.
        /// </summary>
        private void CellEndEditORELEMACT(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;

            if (dgvORELEMACT.Columns[e.ColumnIndex].DataPropertyName == "OEA_ACT_KEY" && dgvORELEMACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    string text = dgvORELEMACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    string actDesc = string.Empty;
                    con.Open();
                    using (FbCommand cmd3 = new FbCommand(" SELECT ACT_DESC FROM ACTIVITIES " + " WHERE ACT_KEY = @ACT_KEY", con))
                    {
                        cmd3.Parameters.AddWithValue("@ACT_KEY", text);
                        using (FbDataReader rdr = cmd3.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                actDesc = rdr["ACT_DESC"].ToString();
                            }
                            rdr.Close();
                        }
                    }
                    con.Close();
                    // The description is set only after the reader and connection have been
                    // closed.
                    dgvORELEMACT.Rows[e.RowIndex].Cells["OEA_ACT_DESC"].Value = actDesc;
                }
            }
        }
        #endregion ORELEMACT Griding




        /// <summary>
        /// When the user leaves the order-number box with a value in it and the order date is
        /// blank, today's date is filled in using the dd.MM.yyyy pattern. A date that is already
        /// there is never overwritten.
        /// </summary>
        private void textOR_ORDER_NR_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textOR_ORDER_NR.Text.Trim()))
                if (string.IsNullOrEmpty(textOR_DATE_OR.Text.Trim()))
                    textOR_DATE_OR.Text = DateTime.Now.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// The action is recorded in CurrentAction for the code that opened the form. Setting
        /// DialogResult then ends the form when it was shown as a dialog.
        /// </summary>
        private void btnDeleteInfo_Click(object sender, EventArgs e)
        {
            CurrentAction = ElementListActions.DeleteInfo;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ReadCopyInfoSettings runs before the form closes, so the settings are already read when
        /// the caller acts on CopyInfo.
        /// </summary>
        private void btnCopyInfo_Click(object sender, EventArgs e)
        {
            CurrentAction = ElementListActions.CopyInfo;
            ReadCopyInfoSettings();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Passes the current element's OE_EL_ID to the caller in MegacadIID. The value goes
        /// through its string form into Convert.ToUInt16, which accepts only 0 to 65535; other text
        /// throws. An empty element grid returns early.
        /// </summary>
        private void btnShowElement_Click(object sender, EventArgs e)
        {
            if (this.dgvORELEMENTS.RowCount <= 0)
                return;

            int posRow = dgvORELEMENTS.CurrentCell.RowIndex;
            MegacadIID = Convert.ToUInt16(this.dgvORELEMENTS.Rows[posRow].Cells["OE_EL_ID"].Value.ToString());
            CurrentAction = ElementListActions.ShowElement;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Requires a current order row. It first sends a command through Megacad.Call.MegaCMD,
        /// then asks for a message in FormMailMessage. Only when that dialog returns OK are the
        /// order's OR_KEY and the message passed to Database.CreateDatabaseForCheck. The command
        /// runs even if the message dialog is cancelled.
        /// </summary>
        private void btnService_Click(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)oRDERSBindingSource.Current;
            if (null == drv)
                return;

            Megacad.Call.MegaCMD("PrtSave");
            using (FormMailMessage fmm = new FormMailMessage())
            {
                if (fmm.ShowDialog() == DialogResult.OK)
                {
                    Database.CreateDatabaseForCheck(drv["OR_KEY"].ToString(), fmm.Message);
                }
            }
        }

        /// <summary>
        /// Reloads default values for the current element row through SetKeyValue and
        /// SetValueOEELKey, using the row's OE_EL_KEY. The row's OE_EL_NR is captured first and
        /// written back afterwards, so the element number the user had survives the reload. Focus
        /// then moves to OE_QTY when it is visible, or otherwise to OE_EL_KEY when that is visible.
        /// The element grids are repainted, pending edits are closed through EndSourceEdit, the
        /// thickness is recomputed with GetElemThk, and save is enabled.
        /// </summary>
        private void btnLoadDefault_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvORELEMENTS.RowCount <= 0)
                    return;

                int posRow = dgvORELEMENTS.CurrentCell.RowIndex;
                DataGridViewRow curRow = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex];
                string strOE_EL_NR = curRow.Cells["OE_EL_NR"].Value.ToString();

                // SetKeyValue is called before SetValueOEELKey, which loads the element defaults
                // for the row's OE_EL_KEY.
                SetKeyValue();
                SetValueOEELKey(dgvORELEMENTS.Rows[posRow].Cells["OE_EL_KEY"].Value.ToString(), false);
                curRow.Cells["OE_EL_NR"].Value = strOE_EL_NR;


                // Both moves are guarded by a visibility check, because assigning a hidden cell to
                // CurrentCell throws. When both cells are visible, the second assignment wins.
                if (dgvORELEMENTS["OE_EL_KEY", posRow].Visible == true)
                {
                    dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_EL_KEY", posRow];
                }

                if (dgvORELEMENTS["OE_QTY", posRow].Visible == true)
                {
                    dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_QTY", posRow];
                }
                // The element grid and its three detail grids are repainted so the reloaded values
                // show at once.
                dgvORELEMENTS.Refresh();
                dgvORELEMEXTRAMAT.Refresh();
                dgvORELEMCNC.Refresh();
                dgvORELEMACT.Refresh();
                this.EndSourceEdit();
                
                GetElemThk();
                this.btnSaveOrElements.Enabled = true;
            }
            catch (SystemException systemException)
            {
                // Show database exceptions.
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Records GetEntity as the chosen action and returns OK to the code that opened the form.
        /// </summary>
        private void btnGetEntity_Click(object sender, EventArgs e)
        {
            CurrentAction = ElementListActions.GetEntity;
            this.DialogResult = DialogResult.OK;
        }
    }
}
