/*
 * Handles editing, checking, formatting, deleting and saving for four order grids on the form:
 * order materials, order positions, position materials and extra element materials. Material keys
 * that are typed or picked in a lookup dialog are checked against the MATERIALS table over
 * generalConnect. On success the row's description and unit are copied from that table; on failure
 * a message is shown and a per-grid error flag is set for other code to read. Edits enable the
 * grid's save button, while deletions, clicks on empty grid area and some key or mouse releases
 * write dataSet1 back through tableAdapterManager.UpdateAll. Each key, mouse and click handler
 * returns at once when readOnlyPermission is set.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
    /// <summary>
    /// Checks the material key just entered in the order-materials grid and fills in the row's
    /// description and unit. The steps run in order: the key must not appear in any other row, it
    /// must exist in MATERIALS (COUNT above zero), and only then are MAT_DESC and MAT_W_UN copied
    /// into the MAT_DESC and OM_MAT_W_UN cells. A failing step shows a message, sets
    /// ErrorOM_MAT_KEY to true and stops. This method never resets that flag, so the caller must
    /// clear it first, as LookUpORMATERIALS does. A null or empty key skips every check.
    /// </summary>
    private void CellEndEditORMATERIALS(DataGridViewCellEventArgs e)
    {
        // Row-header cells report column -1, so there is no column to inspect.
        if (e.ColumnIndex == -1)
        {
            return;
        }
        if (dgvORMATERIALS.Columns[e.ColumnIndex].DataPropertyName == "OM_MAT_KEY" && dgvORMATERIALS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && dgvORMATERIALS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
        {
            // FbException derives from DbException, which is a SystemException, so database errors
            // are caught here too; they are shown in the error dialog and ErrorOM_MAT_KEY is left
            // as it was.
            try
            {
                // Example: if row 0 holds key A100 and the user enters A100 in row 2, row 0
                // matches and the duplicate message is shown. The edited row itself is skipped by
                // index, and empty keys in other rows never match.
                foreach (DataGridViewRow row in dgvORMATERIALS.Rows)
                    if (row.Index != e.RowIndex && row.Cells["OM_MAT_KEY"].Value != null && row.Cells["OM_MAT_KEY"].Value.ToString() != "" && row.Cells["OM_MAT_KEY"].Value.ToString() == dgvORMATERIALS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CodeMaterialAlreadyExist", "Šifra materiala že obstaja!"));
                        ErrorOM_MAT_KEY = true;
                        return;
                    }

                // Stays 0 when the reader returns no row, and that case is treated the same as a
                // key that is not found.
                int intMaterials = 0;

                using (FbCommand comm = new FbCommand(" SELECT COUNT(MAT_KEY) AS ST " +
                                                    " FROM MATERIALS " +
                                                    " WHERE MAT_KEY = @MAT_KEY", generalConnect))
                {
                    comm.Parameters.AddWithValue("@MAT_KEY", dgvORMATERIALS.Rows[e.RowIndex].Cells["OM_MAT_KEY"].Value.ToString());
                    using (FbDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            intMaterials = reader["ST"].ToString().StrToInt();
                        }
                        reader.Close();
                    }
                }

                if (intMaterials == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifra materiala, ki ste jo vnesli ne obstaja!"));
                    ErrorOM_MAT_KEY = true;
                    return;
                }

                // This query runs only after the existence check has passed; if Read still finds
                // no row, the description and unit cells keep their old values.
                using (FbCommand comm = new FbCommand(" SELECT MAT_DESC, " +
                                                    " MAT_W_UN " +
                                                    " FROM MATERIALS " +
                                                    " WHERE MAT_KEY = @MAT_KEY", generalConnect))
                {
                    comm.Parameters.AddWithValue("@MAT_KEY", dgvORMATERIALS.Rows[e.RowIndex].Cells["OM_MAT_KEY"].Value.ToString());
                    using (FbDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            dgvORMATERIALS.Rows[e.RowIndex].Cells["MAT_DESC"].Value = reader["MAT_DESC"].ToString();
                            dgvORMATERIALS.Rows[e.RowIndex].Cells["OM_MAT_W_UN"].Value = reader["MAT_W_UN"].ToString();
                        }
                        reader.Close();
                    }
                }
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }

        }
    }

    /// <summary>
    /// Shows OM_QTY with three decimals; for example, 2.5 becomes 2.500 with the current culture's
    /// decimal separator. Only e.Value is replaced, so the bound value stays as it is. Column 0 is
    /// never examined.
    /// </summary>
    private void dgvORMATERIALS_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex > 0)
        {
            if (dgvORMATERIALS.Columns[e.ColumnIndex].DataPropertyName == "OM_QTY")
            {
                if (e.Value != null && e.Value.ToString() != "")
                {
                    double dblOM_QTY = double.Parse(e.Value.ToString());
                    e.Value = dblOM_QTY.ToString("f3");
                }
            }
        }


    }

    /// <summary>
    /// Delete, with or without Ctrl held, starts deletion of the order-material rows.
    /// </summary>
    private void dgvORMATERIALS_KeyDown(object sender, KeyEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        if (e.KeyCode == Keys.Delete && e.Control || e.KeyCode == Keys.Delete)
        {
            DeleteORMATERIALS();
        }
    }

    /// <summary>
    /// Asks for confirmation naming the current binding-source row, then removes every selected
    /// grid row and writes dataSet1 to the database. The dialog title is the part of
    /// tabPageMaterials.Text before its first slash, followed by the form caption. If the tab text
    /// has no slash, Substring receives -1 and throws; the catch shows the error and nothing is
    /// deleted. A null Current returns without showing a dialog.
    /// </summary>
    private void DeleteORMATERIALS()
    {
        try
        {
            DataRowView row = (DataRowView)oRMATERIALSBindingSource.Current;
            if (row == null)
            {
                return;
            }

            DialogResult stdresult = MessageBoxes.ShowDelete(null, tabPageMaterials.Text.Substring(0, tabPageMaterials.Text.IndexOf("/")) + " --> " + this.Text, row["OM_MAT_KEY"].ToString() + "-" + row["MAT_DESC"].ToString());
            if (stdresult == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (DataGridViewRow selectedRow in dgvORMATERIALS.SelectedRows)
                {
                    dgvORMATERIALS.Rows.RemoveAt(selectedRow.Index);
                }

                // Validate and EndEdit push pending grid and binding-source edits into dataSet1
                // before UpdateAll, so the removal is part of what the adapters write.
                this.Validate();
                oRMATERIALSBindingSource.EndEdit();
                this.tableAdapterManager.UpdateAll(this.dataSet1);
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// A click on grid area outside every cell, header and scroll bar (hit type None) saves the
    /// order materials.
    /// </summary>
    private void dgvORMATERIALS_MouseClick(object sender, MouseEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        DataGridView.HitTestInfo info = dgvORMATERIALS.HitTest(e.X, e.Y);
        if (info.Type == DataGridViewHitTestType.None)
        {
            SaveOrMaterials();
        }
    }

    /// <summary>
    /// Commits pending edits, drops rows whose OM_MAT_KEY is empty, writes dataSet1 through
    /// tableAdapterManager and then disables the save button. DBNull.ToString() also returns an
    /// empty string, so rows with a null key are dropped as well. If saving throws, the exception
    /// skips the button reset and the button stays enabled.
    /// </summary>
    private void SaveOrMaterials()
    {
        try
        {
            this.Validate();
            oRMATERIALSBindingSource.EndEdit();

            // Rows are collected first and removed afterwards, because removing from a
            // DataRowCollection while enumerating it throws. DataRowCollection.Remove detaches the
            // row, so UpdateAll sends no command for it.
            List<DataRow> rowsToRemove = new List<DataRow>();
            foreach (DataRow row in dataSet1.ORMATERIALS.Rows)
                if (row["OM_MAT_KEY"].ToString() == string.Empty)
                {
                    rowsToRemove.Add(row);
                }

            foreach (DataRow rowtoRemove in rowsToRemove)
                dataSet1.ORMATERIALS.Rows.Remove(rowtoRemove);

            tableAdapterManager.UpdateAll(dataSet1);
            btnSaveOrMaterials.Enabled = false;
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Opens the material lookup for the current row. On OK it writes the chosen key into
    /// OM_MAT_KEY and checks it through CellEndEditORMATERIALS. ErrorOM_MAT_KEY is cleared first
    /// because that method only ever sets it. When the check fails, the key cell is emptied and
    /// focus ends on OM_MAT_KEY if that column is visible. Cancelling the dialog changes nothing
    /// except the stored previous key.
    /// </summary>
    private void LookUpORMATERIALS(DataGridViewCellEventArgs e)
    {
        ErrorOM_MAT_KEY = false;

        // The row comes from CurrentCell rather than e.RowIndex. The two match when called from
        // the F9 handler, which builds e from the current cell address.
        DataGridViewRow row = dgvORMATERIALS.Rows[dgvORMATERIALS.CurrentCell.RowIndex];

        // The key that was in the cell before the dialog opens is stored. An empty key cell is
        // stored as an empty string.
        CellValue2.Value2 = Convert.ToString(row.Cells["OM_MAT_KEY"].Value);

        using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
        {
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The key is written into the cell before the check runs, so
                // CellEndEditORMATERIALS reads the looked-up value from the grid.
                row.Cells["OM_MAT_KEY"].Value = f.KeyValue;
                CellEndEditORMATERIALS(e);

                if (ErrorOPM_MAT_KEY)
                {
                    if (dgvORMATERIALS["OM_MAT_KEY", dgvORMATERIALS.CurrentCell.RowIndex].Visible)
                    {
                        dgvORMATERIALS.CurrentCell = dgvORMATERIALS["OM_MAT_KEY", dgvORMATERIALS.CurrentCell.RowIndex];
                    }
                }
                else if (dgvORMATERIALS["OM_QTY", dgvORMATERIALS.CurrentCell.RowIndex].Visible)
                {
                    dgvORMATERIALS.CurrentCell = dgvORMATERIALS["OM_QTY", dgvORMATERIALS.CurrentCell.RowIndex];
                }
                // Puts the current cell into edit mode and marks it dirty, so the grid treats the
                // row as edited even though its values were set from code.
                dgvORMATERIALS.BeginEdit(true);
                dgvORMATERIALS.NotifyCurrentCellDirty(true);
                if (ErrorOM_MAT_KEY)
                {
                    row.Cells["OM_MAT_KEY"].Value = string.Empty;

                    // Focus goes to OM_QTY first and then to OM_MAT_KEY. It ends on the key column
                    // when that column is visible, and on OM_QTY when only OM_QTY is visible.
                    if (dgvORMATERIALS["OM_QTY", dgvORMATERIALS.CurrentCell.RowIndex].Visible)
                    {
                        dgvORMATERIALS.CurrentCell = dgvORMATERIALS["OM_QTY", dgvORMATERIALS.CurrentCell.RowIndex];
                    }
                    if (dgvORMATERIALS["OM_MAT_KEY", dgvORMATERIALS.CurrentCell.RowIndex].Visible)
                    {
                        dgvORMATERIALS.CurrentCell = dgvORMATERIALS["OM_MAT_KEY", dgvORMATERIALS.CurrentCell.RowIndex];
                    }
                }
                // Any OK result enables saving, whether the key passed the check or not.
                btnSaveOrMaterials.Enabled = true;
            }
        }
    }

    /// <summary>
    /// The grid reuses its editing control from cell to cell, so the handler is removed before it
    /// is added, which keeps it attached only once. Removing a handler that is not attached does
    /// nothing.
    /// </summary>
    private void dgvORMATERIALS_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        // nastavi event za text box
        if (e.Control is DataGridViewTextBoxEditingControl)
        {
            DataGridViewTextBoxEditingControl tbox = e.Control as DataGridViewTextBoxEditingControl;
            tbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORMATERIALS_PreviewKeyDown);
            tbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORMATERIALS_PreviewKeyDown);
        }
    }

    /// <summary>
    /// Runs for keys pressed in the text-box editor. F9 in the OM_MAT_KEY column opens the material
    /// lookup. Any other key without Ctrl enables the save button; among Ctrl combinations only
    /// Ctrl+V does, so Ctrl+C, for example, leaves the button as it is. F9 itself does not enable
    /// saving here, but the lookup enables it after OK.
    /// </summary>
    private void dgvORMATERIALS_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            if (e.KeyCode == Keys.F9)
            {
                if (dgvORMATERIALS.Columns[dgvORMATERIALS.CurrentCellAddress.X].DataPropertyName == "OM_MAT_KEY")
                {
                    var args = new DataGridViewCellEventArgs(dgvORMATERIALS.CurrentCellAddress.X, dgvORMATERIALS.CurrentCellAddress.Y);
                    LookUpORMATERIALS(args);
                }
            }

            if (e.KeyCode != Keys.F9 && !e.Control)
            {
                btnSaveOrMaterials.Enabled = true;
            }
            else
            {
                if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSaveOrMaterials.Enabled = true;
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// A click on any cell in the OP_OPTION, OP_HEAD_POS or OP_PROD_POS columns enables the
    /// position save button. Row-header clicks, which report column -1, are skipped.
    /// </summary>
    private void dgvORPOSITIONS_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        if (e.ColumnIndex > -1)
        {
            if (dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_OPTION" ||
                dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_HEAD_POS" ||
                dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_PROD_POS")
            {
                btnSaveOrPosition.Enabled = true;
            }
        }
    }


    /// <summary>
    /// Price, discount, hour and value columns are shown with N2, which gives two decimals and
    /// group separators; for example, 1234.5 becomes 1,234.50 under an English culture. Width,
    /// depth and height use 0.#, so 120 shows as 120 and 120.5 as 120.5. Column 0 is never
    /// examined, and parse errors are shown in the error dialog.
    /// </summary>
    private void dgvORPOSITIONS_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        try
        {
            if (e.ColumnIndex > 0)
            {
                if (dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_PRICE_MAT" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_PRICE_WORK" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_PRICE_WORKP" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_DISCOUNTP" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_DISCOUNT" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_WORK_H" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_VALUE" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_VALUE_DISC" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_DISCOUNT_VAL" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_DISCOUNTP_CALC" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_VALUE_VAT" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_PRICE_WORK_CALC")
                {
                    if (e.Value != null && e.Value.ToString() != "")
                    {
                        double dblVal = double.Parse(e.Value.ToString());
                        e.Value = String.Format("{0:N2}", double.Parse(e.Value.ToString()));
                    }
                }
                if (dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_W" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_D" ||
                    dgvORPOSITIONS.Columns[e.ColumnIndex].DataPropertyName == "OP_POS_H")
                {
                    if (e.Value != null && e.Value.ToString() != "")
                    {
                        double dblVal = double.Parse(e.Value.ToString());
                        e.Value = String.Format("{0:0.#}", double.Parse(e.Value.ToString()));
                    }
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Loads the customer and production memos of one position, found by order key and position
    /// key, into the two memo text boxes. A null column converts to an empty string and is skipped,
    /// and a missing row skips both columns; in either case the text boxes keep the text they
    /// already held. A non-null value is cast to byte[] and decoded as UTF-8, so the provider must
    /// return the column as raw bytes.
    /// </summary>
    private void FillOrPosMemo(string opOrKey, string opPosKey)
    {
        try
        {
            using (FbCommand comm = new FbCommand(" SELECT OP_MEMO_CUST, OP_MEMO_PROD "
                                                 + " FROM ORPOSITIONS "
                                                 + " WHERE OP_OR_KEY = @OP_OR_KEY"
                                                 + " AND OP_POS_KEY = @OP_POS_KEY", generalConnect))
            {
                comm.Parameters.AddWithValue("@OP_OR_KEY", opOrKey);
                comm.Parameters.AddWithValue("@OP_POS_KEY", opPosKey);
                using (FbDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!String.IsNullOrEmpty(reader["OP_MEMO_CUST"].ToString()))
                        {
                            byte[] memoBytes = (byte[])reader["OP_MEMO_CUST"];

                            textOP_MEMO_CUST.Text = Encoding.UTF8.GetString(memoBytes, 0, memoBytes.Length);
                        }
                        if (!String.IsNullOrEmpty(reader["OP_MEMO_PROD"].ToString()))
                        {
                            byte[] memoBytes = (byte[])reader["OP_MEMO_PROD"];

                            textOP_MEMO_PROD.Text = Encoding.UTF8.GetString(memoBytes, 0, memoBytes.Length);
                        }
                    }
                    reader.Close();
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }


    /// <summary>
    /// Releasing a key while the current cell is in OP_HEAD_POS saves the positions at once.
    /// </summary>
    private void dgvORPOSITIONS_KeyUp(object sender, KeyEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            if (dgvORPOSITIONS.Columns[dgvORPOSITIONS.CurrentCellAddress.X].DataPropertyName == "OP_HEAD_POS")
            {
                SavePositions();
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// A click outside every cell first ends the current edit, so the value being typed is
    /// committed before SavePositions runs. A click inside the grid goes to
    /// EventChangeForOrPositions instead.
    /// </summary>
    private void dgvORPOSITIONS_MouseClick(object sender, MouseEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            DataGridView.HitTestInfo info = dgvORPOSITIONS.HitTest(e.X, e.Y);
            if (info.Type == DataGridViewHitTestType.None)
            {
                // click izven grida

                dgvORPOSITIONS.EndEdit();

                SavePositions();
            }
            else
            {
                EventChangeForOrPositions();
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Releasing a mouse button while the current cell is in OP_HEAD_POS saves the positions, the
    /// same as the key-up handler does.
    /// </summary>
    private void dgvORPOSITIONS_MouseUp(object sender, MouseEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            if (dgvORPOSITIONS.Columns[dgvORPOSITIONS.CurrentCellAddress.X].DataPropertyName == "OP_HEAD_POS")
            {
                SavePositions();
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Attaching a handler keeps DataGridView from showing its default data-error dialog. Leaving
    /// the arguments untouched means the error is neither shown nor rethrown.
    /// </summary>
    private void DgvORPOSITIONS_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {

    }

    /// <summary>
    /// Checking of position cells is handed to UndoSupport2, which receives the form as well as the
    /// grid's sender and arguments.
    /// </summary>
    private void dgvORPOSITIONS_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        UndoSupport2.dgvORPOSITIONS_CellValidating(this, sender, e);
    }

    /// <summary>
    /// Uses the same remove-then-add step as the order-materials grid, here routing editor keys to
    /// the position key handler.
    /// </summary>
    private void dgvORPOSITIONS_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        // nastavi event za text box
        if (e.Control is DataGridViewTextBoxEditingControl)
        {
            DataGridViewTextBoxEditingControl tbox = e.Control as DataGridViewTextBoxEditingControl;
            tbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORPOSITIONS_PreviewKeyDown);
            tbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORPOSITIONS_PreviewKeyDown);
        }
    }

    /// <summary>
    /// Any key in the position editor, including F9 and Ctrl combinations, enables the position
    /// save button.
    /// </summary>
    private void dgvORPOSITIONS_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        btnSaveOrPosition.Enabled = true;

    }

    /// <summary>
    /// Shows OPM_QTY with three decimals; for example, 0.25 becomes 0.250. Column 0 is not
    /// examined.
    /// </summary>
    private void dgvORPOSMAT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex > 0)
        {
            if (dgvORPOSMAT.Columns[e.ColumnIndex].DataPropertyName == "OPM_QTY")
            {
                if (e.Value != null && e.Value.ToString() != "")
                {
                    double dblVal = double.Parse(e.Value.ToString());
                    e.Value = dblVal.ToString("f3");
                }
            }
        }
    }

    private void dgvORPOSMAT_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        // nastavi event za text box
        if (e.Control is DataGridViewTextBoxEditingControl)
        {
            DataGridViewTextBoxEditingControl tbox = e.Control as DataGridViewTextBoxEditingControl;
            tbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORPOSMAT_PreviewKeyDown);
            tbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORPOSMAT_PreviewKeyDown);
        }
    }

    /// <summary>
    /// F9 in the OPM_MAT_KEY column opens the position-material lookup. KeyData is compared here
    /// rather than KeyCode, so F9 held with Shift, Ctrl or Alt does not match. The save button
    /// follows the same rule as the order-materials editor: any key other than F9 without Ctrl,
    /// plus Ctrl+V.
    /// </summary>
    private void dgvORPOSMAT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            if (e.KeyData == Keys.F9)
            {
                var args = new DataGridViewCellEventArgs(dgvORPOSMAT.CurrentCellAddress.X, dgvORPOSMAT.CurrentCellAddress.Y);

                if (dgvORPOSMAT.Columns[dgvORPOSMAT.CurrentCellAddress.X].DataPropertyName == "OPM_MAT_KEY")
                {
                    LookUpdgvORPOSMATMaterials(args);
                }
            }

            if (e.KeyCode != Keys.F9 && !e.Control)
            {
                btnSaveOrPostMat.Enabled = true;
            }
            else
            {
                if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSaveOrPostMat.Enabled = true;
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Delete, with or without Ctrl, starts deletion. DeleteOrPosMat has no catch of its own, so
    /// its exceptions are shown by the catch here.
    /// </summary>
    private void dgvORPOSMAT_KeyDown(object sender, KeyEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        try
        {
            if (e.KeyCode == Keys.Delete && e.Control || e.KeyCode == Keys.Delete)
            {
                DeleteOrPosMat();
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Runs the same confirm, remove and save steps as DeleteORMATERIALS, for position materials.
    /// The dialog title chains the text of tabPozMaterial before its first slash, tabPozicije.Text
    /// and the form caption. The confirmation names only the current row, while every selected row
    /// is removed.
    /// </summary>
    private void DeleteOrPosMat()
    {
        DataRowView row = (DataRowView)oRPOSMATBindingSource.Current;

        if (row == null)
        {
            return;
        }

        DialogResult stdresult = MessageBoxes.ShowDelete(null, tabPozMaterial.Text.Substring(0, tabPozMaterial.Text.IndexOf("/")) + " --> " + tabPozicije.Text + " --> " + this.Text, row["OPM_MAT_KEY"].ToString() + "-" + row["OPM_MAT_DESC"].ToString());
        if (stdresult == System.Windows.Forms.DialogResult.Yes)
        {
            foreach (DataGridViewRow selectedRow in dgvORPOSMAT.SelectedRows)
            {
                dgvORPOSMAT.Rows.RemoveAt(selectedRow.Index);
            }

            this.Validate();
            oRPOSMATBindingSource.EndEdit();
            this.tableAdapterManager.UpdateAll(this.dataSet1);
        }
    }

    /// <summary>
    /// A click on grid area outside every cell, header and scroll bar saves the position materials.
    /// </summary>
    private void dgvORPOSMAT_MouseClick(object sender, MouseEventArgs e)
    {
        if (readOnlyPermission)
        {
            return;
        }

        DataGridView.HitTestInfo info = dgvORPOSMAT.HitTest(e.X, e.Y);
        if (info.Type == DataGridViewHitTestType.None)
        {
            SaveOrPostMat();
        }
    }

    /// <summary>
    /// Does the same clean-up and save as SaveOrMaterials, for ORPOSMAT rows with an empty
    /// OPM_MAT_KEY. dgvORPOSMAT.EndEdit runs first, so a cell still in edit mode is committed
    /// before Validate and the binding-source EndEdit.
    /// </summary>
    private void SaveOrPostMat()
    {
        try
        {
            dgvORPOSMAT.EndEdit();
            this.Validate();
            oRPOSMATBindingSource.EndEdit();

            List<DataRow> rowsToRemove = new List<DataRow>();
            foreach (DataRow row in dataSet1.ORPOSMAT.Rows)
                if (row["OPM_MAT_KEY"].ToString() == string.Empty)
                {
                    rowsToRemove.Add(row);
                }

            foreach (DataRow rowtoRemove in rowsToRemove)
                dataSet1.ORPOSMAT.Rows.Remove(rowtoRemove);

            tableAdapterManager.UpdateAll(dataSet1);
            btnSaveOrPostMat.Enabled = false;
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Double-clicking a cell in the OEEM_MAT_KEY column opens the extra-material lookup.
    /// Row-header cells and read-only mode do nothing.
    /// </summary>
    private void dgvORELEMEXTRAMAT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == -1)
        {
            return;
        }
        if (readOnlyPermission)
        {
            return;
        }

        if (dgvORELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "OEEM_MAT_KEY")
        {
            LookUpdgvORELEMEXTRAMAT(e);
        }
    }

    /// <summary>
    /// Runs the extra-material check every time a cell edit ends.
    /// </summary>
    private void dgvORELEMEXTRAMAT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        CellEndEditORELEMEXTRAMAT(e);
    }

    /// <summary>
    /// Checks the extra-material key and copies its description and unit into OEEM_MAT_DESC and
    /// OEEM_MAT_W_UN. orElementExtraMatChange is set for every ended edit of a real cell, before
    /// any check, so it is set even when the check fails. There is no duplicate check here, and a
    /// key that is not found stays in the cell: the method shows a message, moves the current cell
    /// to OEEM_MAT_KEY if visible, repaints and sets ErrorOEEM_MAT_KEY. A found key clears that
    /// flag, and a null or empty key leaves it unchanged.
    /// </summary>
    private void CellEndEditORELEMEXTRAMAT(DataGridViewCellEventArgs e)
    {
        try
        {
            if (e.ColumnIndex == -1)
            {
                return;
            }
            if (e.RowIndex == -1)
            {
                return;
            }

            orElementExtraMatChange = true;

            if (dgvORELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "OEEM_MAT_KEY" && dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
            {
                int stmats = 0;

                using (FbCommand comm = new FbCommand(" SELECT COUNT(MAT_KEY) AS ST "
                                                     + " FROM MATERIALS "
                                                     + " WHERE MAT_KEY = @MAT_KEY", generalConnect))
                {
                    comm.Parameters.AddWithValue("@MAT_KEY", dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    using (FbDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Convert.ToInt16 reads the count. Any count above zero, such as 1,
                            // counts as found.
                            stmats = System.Convert.ToInt16(reader["ST"].ToString());
                        }
                        reader.Close();
                    }
                }

                if (stmats == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifa materiala, ki ste jo vnesli ne obstaja!"));

                    if (dgvORELEMEXTRAMAT.Rows[dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Cells[dgvORELEMEXTRAMAT.Columns["OEEM_MAT_KEY"].Index].Visible)
                    {
                        dgvORELEMEXTRAMAT.CurrentCell = dgvORELEMEXTRAMAT.Rows[dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Cells[dgvORELEMEXTRAMAT.Columns["OEEM_MAT_KEY"].Index];
                    }
                    dgvORELEMEXTRAMAT.Refresh();

                    ErrorOEEM_MAT_KEY = true;

                    return;
                }
                else
                {
                    ErrorOEEM_MAT_KEY = false;

                    // The detail query has its own catch, so a failure there is shown after
                    // ErrorOEEM_MAT_KEY has already been set to false.
                    try
                    {
                        using (FbCommand comm = new FbCommand(" SELECT MAT_DESC, MAT_W_UN " +
                                           " FROM MATERIALS " +
                                           " WHERE MAT_KEY = @MAT_KEY", generalConnect))
                        {
                            comm.Parameters.AddWithValue("@MAT_KEY", dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                            using (FbDataReader reader = comm.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells["OEEM_MAT_DESC"].Value = reader["MAT_DESC"].ToString();
                                    dgvORELEMEXTRAMAT.Rows[e.RowIndex].Cells["OEEM_MAT_W_UN"].Value = reader["MAT_W_UN"].ToString();
                                }
                                reader.Close();
                            }
                        }
                    }
                    catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// Shows OEEM_BUILTIN as text. The value 0 shows the string loaded under FormOrders.Workshop,
    /// and any other non-empty value, such as 1, shows the string under FormOrders.Mounting. Only
    /// the displayed value changes.
    /// </summary>
    private void dgvORELEMEXTRAMAT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        try
        {
            if (e.ColumnIndex > 0)
            {
                if (dgvORELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "OEEM_BUILTIN")
                {
                    if (e.Value != null && e.Value.ToString() != "")
                    {
                        if (e.Value.ToString() == "0")
                        {
                            e.Value = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormOrders.Workshop", "V delavnici");
                        }
                        else
                        {
                            e.Value = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormOrders.Mounting", "Na montaži");
                        }
                    }
                }
            }
        }
        catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
    }

    /// <summary>
    /// As with the positions grid, attaching an empty handler keeps the default data-error dialog
    /// from appearing.
    /// </summary>
    private void dgvORELEMEXTRAMAT_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Text-box and combo-box editors both route their keys to dgvORELEMEXTRAMAT_PreviewKeyDown.
    /// Each uses the same remove-then-add step, so the handler is attached only once to a reused
    /// editor.
    /// </summary>
    private void dgvORELEMEXTRAMAT_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        // nastavi event za text box
        if (e.Control is DataGridViewTextBoxEditingControl)
        {
            DataGridViewTextBoxEditingControl tbox = e.Control as DataGridViewTextBoxEditingControl;
            tbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORELEMEXTRAMAT_PreviewKeyDown);
            tbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORELEMEXTRAMAT_PreviewKeyDown);
        }

        // nastavi event za combobox
        if (e.Control is ComboBox)
        {
            DataGridViewComboBoxEditingControl cbox = e.Control as DataGridViewComboBoxEditingControl;
            cbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORELEMEXTRAMAT_PreviewKeyDown);
            cbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORELEMEXTRAMAT_PreviewKeyDown);
        }
    }
    }
}
