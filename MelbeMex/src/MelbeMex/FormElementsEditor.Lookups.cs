/*
 * Lets the user edit the element list in a bound grid through keyboard search, text filters, row
 * deletion and lookup dialogs that fill material, colour, group, layer, line-width and memo cells.
 * Tab pages built from the ELEMART table carry their EA_ID in the page Name, which GetIdTable
 * later uses as the parent id for the next level of entries. Every lookup path first reads the
 * column behind the current grid cell, then writes the chosen value into the current DataRowView
 * of eLEMENTSBindingSource. After that it commits the edit through the grid and its
 * CurrencyManager and enables the save button. The three text filters replace each other's text
 * and are each joined to the base filter held in eELEMENTSBindingSourceFilter.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using VelraLin;

#endregion

namespace MelbeMex
{
    /// <summary>
    /// Manage Elements List
    /// </summary>
    public partial class FormElementsEditor : Form
    {
    #region   --- PRIVATE METHODS ---

        /// <summary>
        /// Add Tab for TabPage
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <param name="TabName">Tab name</param>
        /// <returns>Added Tab</returns>
        private TabPage AddTabPage(FirebirdSql.Data.FirebirdClient.FbDataReader dr, ref string TabName)
        {
            // The caption is cut to six characters to keep tabs narrow, while the tooltip keeps
            // the full description; for example, EA_DESC "Windows frames" gives the caption
            // "Window".
            TabPage page = new TabPage();
            if (dr["EA_DESC"].ToString().Length >= 6) {
                // Substring(0, 6) is safe here because the length was checked to be at least six;
                // a description of exactly six characters comes back whole.
                TabName = dr["EA_DESC"].ToString().Substring(0, 6);
            }
            else {
                // Shorter descriptions are used as they are; TabName is passed by ref, so the
                // caller gets back the same text that is shown on the tab.
                TabName = dr["EA_DESC"].ToString();
            }
            page.Text = TabName;
            page.ToolTipText = dr["EA_DESC"].ToString();
            // The page Name holds the EA_ID as text; GetIdTable reads this Name back as the parent
            // id when a tab is selected.
            page.Name = dr["EA_ID"].ToString();
            string eaId = dr["EA_ID"].ToString();
            if (string.IsNullOrEmpty(eaId)) {
                // An empty id falls back to "0" so that Convert.ToInt16 gets a number; an id that
                // is not numeric or lies outside the Int16 range makes Convert.ToInt16 throw.
                eaId = "0";
            }
            page.TabIndex = Convert.ToInt16(eaId);
            return page;
        }

        /// <summary>
        /// Returns query data
        /// </summary>
        /// <param name="e">TabCntrolEventArgs</param>
        /// <param name="connect">FbConnection</param> 
        /// <returns>Query data</returns>
        private FirebirdSql.Data.FirebirdClient.FbDataReader GetIdTable(TabControlEventArgs e, FirebirdSql.Data.FirebirdClient.FbConnection connect)
        {
            // Opens the connection the caller passed in. The reader is returned still open, so the
            // caller owns both the reader and the open connection and must close them.
            connect.Open();
            // Gets the child entries of the selected tab, sorted by EA_IDX, so that new tabs can
            // be built in display order.
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT  EA_ID, EA_DESC FROM ELEMART WHERE EA_PAR_ID = @parId ORDER BY EA_IDX ASCENDING", connect);
            // The parent id is the Name of the page being selected, which AddTabPage set to that
            // page's EA_ID; it is passed as a parameter, not joined into the SQL text.
            cmd.Parameters.AddWithValue("@parId", e.TabPage.Name);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Show or Hide TabPages
        /// </summary>
        private void ShowHideTabControl(Nullable<bool> one, Nullable<bool> two, Nullable<bool> three, Nullable<bool> four, Nullable<bool> five)
        {
            // Each argument controls one tab control level; a null argument leaves that control's
            // visibility unchanged, so a caller can switch one level without touching the others.
            if (one.HasValue)
                tabControlFirst.Visible = one.Value;

            if (two.HasValue)
                tabControlSecond.Visible = two.Value;

            if (three.HasValue)
                tabControlThird.Visible = three.Value;

            if (four.HasValue)
                tabControlFour.Visible = four.Value;

            if (five.HasValue)
                tabControlFive.Visible = five.Value;
        }

        /// <summary>
        /// Escapes a text for use inside a LIKE filter expression
        /// </summary>
        /// <param name="value">Text to escape</param>
        /// <returns>Escaped text</returns>
        private static string EscapeLikeValue(string value)
        {
            // Escapes text for a DataView filter expression, where [, ], * and % are wrapped in
            // brackets to match literally and a single quote is doubled to stay inside the quoted
            // literal.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A null input is treated as an empty string, so the result is an empty string and
            // never null.
            foreach (char ch in value ?? string.Empty) {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%') {
                    // For example, "50%" becomes "50[%]" and "a*b" becomes "a[*]b", so the user's
                    // wildcard characters are matched as plain text.
                    sb.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'') {
                    // For example, "O'Neil" becomes "O''Neil", so the quote does not close the
                    // literal in the filter string.
                    sb.Append("''");
                }
                else {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        #endregion

        #region   --- EVENTS ---

        /// <summary>
        /// Button Delete Click
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            // The toolbar delete button only hands over to DeleteRecord, where the confirmation
            // and the database update are done.
            DeleteRecord();
        }

        /// <summary>
        /// Delete record
        /// </summary>
        private void DeleteRecord()
        {
            // Any SystemException from the binding source, the validation or the table adapter is
            // caught below and shown in an error message, not passed on.
            try {
                // --- show confirmation message ---
                DataRowView row = (DataRowView)eLEMENTSBindingSource.Current;
                // With no current row, for example in an empty or fully filtered list, nothing is
                // deleted and no dialog is shown.
                if (row == null) return;

                // The confirmation text names the record by its key and description, joined by " -
                // ".
                DialogResult confirmation =
 MessageBoxes.ShowDelete(null, Text, row["EL_KEY"].ToString() + " - " + row["EL_DESC"].ToString());

                // --- update data base ---
                if (confirmation == DialogResult.Yes) {
                    // The steps are in this order: the current row is removed from the binding
                    // source, pending control edits are validated, the binding edit is ended, and
                    // then the table adapter writes the deletion to the ELEMENTS table in the
                    // database.
                    eLEMENTSBindingNavigator.BindingSource.RemoveCurrent();
                    Validate();
                    eLEMENTSBindingSource.EndEdit();
                    // Update sends every pending change in dataSet1.ELEMENTS, not just this
                    // deletion, so unsaved edits to other rows are written at the same time.
                    eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);
                }
            }
            catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region   --- CHANGE FILTER NET ---

        /// <summary>
        /// TextBox Filter KeyUp
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void txtFilterCode_KeyUp(object sender, KeyEventArgs e)
        {
            // Up or Down moves focus from the search box into the grid and puts the current cell
            // on the code column of the row last matched, which is kept in rowId.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                dgvElementsEdit.Focus();
                dgvElementsEdit.CurrentCell = dgvElementsEdit["dataGridViewTextBoxColumn1", rowId];
            }
            else {
                // Any other key runs a case-insensitive prefix search on the code column; for
                // example, typing "ab" matches a code "ABC12" but not "XAB".
                string value = txtFilterCode.Text.Trim();
                int strLeng = value.Length;
                int I = 0;
                foreach (DataGridViewRow r in dgvElementsEdit.Rows) {
                    if (r.Cells["dataGridViewTextBoxColumn1"].Value != null) {
                        // Codes shorter than the typed text can't match, and this check keeps
                        // Substring inside the string's length.
                        if (r.Cells["dataGridViewTextBoxColumn1"].Value.ToString().Trim().Length >= strLeng) {
                            if (r.Cells["dataGridViewTextBoxColumn1"].Value.ToString().ToUpper().Substring(0, strLeng) == txtFilterCode.Text.Trim().ToUpper()) {
                                // The first matching row is selected, scrolled to the top of the
                                // view and saved in rowId; the break stops the search there.
                                dgvElementsEdit.Rows[I].Selected = true;
                                dgvElementsEdit.FirstDisplayedScrollingRowIndex = I;
                                rowId = I;
                                break;
                            }
                            // Rows that were checked before the match and did not match are
                            // deselected, so an earlier selection does not stay highlighted.
                            dgvElementsEdit.Rows[I].Selected = false;
                        }
                        I++;
                    }
                }
            }
        }

        /// <summary>
        /// TextBox Filter 2 KeyUp
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void txtFilterDesc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                // Up or Down only moves focus to the grid; the filter text and the binding filter
                // stay as they are.
                dgvElementsEdit.Focus();
            }
            else {
                // Clearing the other two filter boxes means only one text filter applies at a
                // time; setting their Text may raise their own change handlers but not their
                // KeyUp.
                txtFilterCode2.Text = string.Empty;
                txtFilterDesc2.Text = string.Empty;
                if (string.IsNullOrEmpty(eELEMENTSBindingSourceFilter)) {
                    // A contains match on the description; for example, typing "door" gives the
                    // filter EL_DESC LIKE '%door%'.
                    eLEMENTSBindingSource.Filter = "EL_DESC LIKE '%" + EscapeLikeValue(txtFilterDesc.Text) + "%'";
                }
                else {
                    // When a base filter is set, it is joined with "and", so the text search only
                    // narrows the records the base filter already allows.
                    eLEMENTSBindingSource.Filter = "EL_DESC LIKE '%" + EscapeLikeValue(txtFilterDesc.Text) + "%' and " + eELEMENTSBindingSourceFilter;
                }
            }
        }

        /// <summary>
        /// Textbox2 Filter KeyUp
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void txtFilterCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                dgvElementsEdit.Focus();
            }
            else {
                // Same pattern as the description filter: the other two boxes are cleared and the
                // search runs on the EL_KEY2 column.
                txtFilterDesc.Text = string.Empty;
                txtFilterDesc2.Text = string.Empty;
                if (string.IsNullOrEmpty(eELEMENTSBindingSourceFilter)) {
                    // An empty box gives LIKE '%%', which matches every non-null value, so
                    // clearing the text brings the list back to the base filter only.
                    eLEMENTSBindingSource.Filter = "EL_KEY2 LIKE '%" + EscapeLikeValue(txtFilterCode2.Text) + "%'";
                }
                else {
                    eLEMENTSBindingSource.Filter = "EL_KEY2 LIKE '%" + EscapeLikeValue(txtFilterCode2.Text) + "%' and " + eELEMENTSBindingSourceFilter;
                }
            }
        }

        /// <summary>
        /// Textbox 2 Filter 2 KeyUp
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void txtFilterDesc2_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                dgvElementsEdit.Focus();
            }
            else {
                // Same pattern again, this time on EL_DESC2, with the code-2 and description boxes
                // cleared.
                txtFilterCode2.Text = string.Empty;
                txtFilterDesc.Text = string.Empty;
                if (string.IsNullOrEmpty(eELEMENTSBindingSourceFilter)) {
                    eLEMENTSBindingSource.Filter = "EL_DESC2 LIKE '%" + EscapeLikeValue(txtFilterDesc2.Text) + "%'";
                }
                else {
                    eLEMENTSBindingSource.Filter = "EL_DESC2 LIKE '%" + EscapeLikeValue(txtFilterDesc2.Text) + "%' and " + eELEMENTSBindingSourceFilter;
                }
            }
        }
        #endregion

        #region   --- LookUp DataGridView ---

        /// <summary>
        /// Confing Lookup
        /// </summary>
        /// <param name="e"></param>
        private void LookUpElements(DataGridViewCellEventArgs e = null)
        {
            // Which editor opens depends on the DataPropertyName of the column behind the current
            // cell, not on the cell passed in e; only the memo branch reads e.
            try {
                // --- Material Editor ---
                if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_MAT1_KEY" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_MAT2_KEY" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_F" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_B" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_VAR_F" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_VAR_B" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_F2" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_B2" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EF_MAT" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EB_MAT" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EL_MAT" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_ER_MAT") {
                    // Twelve material, surface and variant columns share one lookup dialog; the
                    // branch after ShowPage decides which row fields receive the result.
                    DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                    // Both values start empty so that a cancelled dialog can be recognised by an
                    // empty keyValue.
                    string keyValue = string.Empty;
                    string matThick = string.Empty;
                    // If the lookup is cancelled, keyValue stays empty. The helper methods and the
                    // direct assignments below then change nothing.
                    ShowPage(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex].Cells[dgvElementsEdit.CurrentCell.ColumnIndex].Value.ToString(), 
                             dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName, ref keyValue, ref matThick);

                    // The material columns also store the thickness returned with the key and
                    // refresh the grid's editable fields through their helpers; the surface and
                    // variant columns store only the key.
                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_MAT1_KEY") {
                        eL_MAT1_KEY(keyValue, matThick);
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_MAT2_KEY") {
                        eL_MAT2_KEY(keyValue, matThick);
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_F") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_SUR_F"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_B") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_SUR_B"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_VAR_F") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_VAR_F"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_VAR_B") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_VAR_B"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_F2") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_SUR_F2"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_SUR_B2") {
                        if (!string.IsNullOrEmpty(keyValue)) effctRow["EL_SUR_B2"] = keyValue;
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EF_MAT") {
                        EL_EF_MAT(keyValue, matThick);
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EB_MAT") {
                        EL_EB_MAT(keyValue, matThick);
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_EL_MAT") {
                        EL_EL_MAT(keyValue, matThick);
                    }
                    else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_ER_MAT") {
                        EL_ER_MAT(keyValue, matThick);
                    }

                    // Ends the grid edit and then the CurrencyManager's current edit, so that the
                    // DataRowView changes are committed to the underlying DataRow.
                    dgvElementsEdit.CurrentRow.DataGridView.EndEdit();
                    CurrencyManager currencyManager1 = (CurrencyManager)dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember];
                    currencyManager1.EndCurrentEdit();
                }

                // --- Color Editor ---
                else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_COLOUR") {
                    
                    // --- Metacad or GAMMA CAD ---
                    Color newColor;
                    // The colour branch does nothing when there is no current bound row.
                    DataRowView bindingRow = (DataRowView)eLEMENTSBindingSource.Current;
                    if (bindingRow == null) {
                        return;
                    }
                    DataGridViewRow gridRow = dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex];
                    if (Global.Params.InMegaCAD) {
                        // The stored colour is an ARGB integer kept as text; it is turned back
                        // into a Color so the MegaCAD dialog opens with it preselected.
                        newColor = Color.FromArgb(MtConvert.StrToInt(bindingRow["EL_COLOUR"].ToString()));
                        newColor = AlsaZo.Megacad.Call.DoColourDlg(newColor);
                        // When the MegaCAD dialog returns its invalid colour, the cell is set to 0
                        // and the stored colour is replaced.
                        if (newColor == AlsaZo.Megacad.Call.InvalidColor()) {
                            gridRow.Cells["dataGridViewTextBoxColumn77"].Value = 0;
                        }
                        else {
                            gridRow.Cells["dataGridViewTextBoxColumn77"].Value = newColor.ToArgb();
                        }
                    }
                    else {
                        // Outside MegaCAD the standard ColorDialog is used; if it is cancelled,
                        // the cell keeps its old value.
                        using (ColorDialog colorDialog = new ColorDialog()) {
                            DialogResult result = colorDialog.ShowDialog();
                            if (result == DialogResult.OK) {
                                gridRow.Cells["dataGridViewTextBoxColumn77"].Value = colorDialog.Color.ToArgb();
                            }
                        }
                    }
                    // The commit, refresh and save-button step also runs when the dialog was
                    // cancelled, so the save button is enabled even if nothing changed.
                    dgvElementsEdit.EndEdit();
                    CurrencyManager currencyManager = (CurrencyManager)dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember];
                    currencyManager.EndCurrentEdit();
                    dgvElementsEdit.Refresh();
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }

                // --- Group Editor ---
                else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_GROUP") {

                    // --- Only Metacad ---
                    if (!Global.Params.InMegaCAD) return;

                    DataRowView bindingRow = (DataRowView)eLEMENTSBindingSource.Current;
                    if (bindingRow == null) return;

                    DataGridViewRow datagridrow = dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex];

                    // If the stored group text can't be parsed, 0xF0000000 is used as the default
                    // value passed to the dialog.
                    UInt32 oldGroup = MtConvert.StrToUIntDef(bindingRow["EL_GROUP"].ToString(), 0xF0000000u);
                    UInt32 newGroup = AlsaZo.Megacad.Call.DoGroupDlg(oldGroup);
                    // When the dialog returns the same group, the method returns before writing,
                    // so the save button stays as it was.
                    if (newGroup == oldGroup) return;

                    // The new value is written both to the bound row and to the visible cell
                    // before both edits are committed.
                    bindingRow["EL_GROUP"] = newGroup;
                    datagridrow.Cells["dataGridViewTextBoxColumn48"].Value = newGroup;

                    dgvElementsEdit.EndEdit();
                    CurrencyManager currencyManager = (CurrencyManager)dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember];
                    currencyManager.EndCurrentEdit();
                    dgvElementsEdit.Refresh();
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }

                // --- Layer Editor ---
                else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_LAYER") {
                    // --- Only Metacad ---
                    if (!Global.Params.InMegaCAD) return;

                    DataRowView bindingRow = (DataRowView)eLEMENTSBindingSource.Current;
                    if (bindingRow == null) return;

                    DataGridViewRow datagridrow = dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex];

                    // Same flow as the group editor: a default of 0xF0000000 when parsing fails,
                    // an early return when nothing changed, and a write to both the bound row and
                    // the visible cell.
                    UInt32 oldLayer = MtConvert.StrToUIntDef(bindingRow["EL_LAYER"].ToString(), 0xF0000000u);
                    UInt32 newLayer = AlsaZo.Megacad.Call.DoLayerDlg(oldLayer);
                    if (newLayer == oldLayer) return;

                    bindingRow["EL_LAYER"] = newLayer;
                    datagridrow.Cells["dataGridViewTextBoxColumn49"].Value = newLayer;

                    dgvElementsEdit.EndEdit();
                    CurrencyManager currencyManager = (CurrencyManager)dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember];
                    currencyManager.EndCurrentEdit();
                    dgvElementsEdit.Refresh();
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }

                // --- Line Width Editor ---
                else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCellAddress.X].DataPropertyName == "EL_LIN_WID") {
                    // --- Only Metacad ---
                    if (!Global.Params.InMegaCAD) return;

                    DataRowView bindingRow = (DataRowView)eLEMENTSBindingSource.Current;
                    if (bindingRow == null) return;

                    DataGridViewRow datagridrow = dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex];

                    // Same flow again for line width, with the value stored in EL_LIN_WID and grid
                    // column 78.
                    UInt32 oldWidth = MtConvert.StrToUIntDef(bindingRow["EL_LIN_WID"].ToString(), 0xF0000000u);
                    UInt32 newWidth = AlsaZo.Megacad.Call.DoWidthDlg(oldWidth);
                    if (newWidth == oldWidth) return;

                    bindingRow["EL_LIN_WID"] = newWidth;
                    datagridrow.Cells["dataGridViewTextBoxColumn78"].Value = newWidth;

                    dgvElementsEdit.EndEdit();
                    CurrencyManager currencyManager = (CurrencyManager)dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember];
                    currencyManager.EndCurrentEdit();
                    dgvElementsEdit.Refresh();
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }

                // --- Element's Memo Edit ---
                else if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_MEMO") {
                    
                    // The button images are taken from FormMaterialEditor's resources, so that
                    // form's resource file must keep entries named btnOK.Image and
                    // bindingNavigatorDeleteItem.Image.
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMaterialEditor));
                    
                    // --- BTN SAVE ---
                    Button btnSaveMemo = new Button();
                    btnSaveMemo.Image = (Image)resources.GetObject("btnOK.Image");
                    btnSaveMemo.AutoSize = false;
                    btnSaveMemo.Size = new System.Drawing.Size(22, 22);
                    btnSaveMemo.ImageAlign = ContentAlignment.MiddleCenter;
                    btnSaveMemo.Cursor = Cursors.Default;
                    btnSaveMemo.BackColor = Color.Transparent;
                    // The memo editor is a TextBox laid over the grid with save and cancel
                    // buttons; their click handlers finish or drop the edit.
                    btnSaveMemo.Click += new EventHandler(btnSaveMemo_Click);

                    // --- BTN DELETE ---
                    Button btnCancelMemo = new Button();
                    btnCancelMemo.Image = (Image)resources.GetObject("bindingNavigatorDeleteItem.Image");
                    btnCancelMemo.AutoSize = false;
                    btnCancelMemo.Size = new System.Drawing.Size(22, 22);
                    btnCancelMemo.ImageAlign = ContentAlignment.MiddleCenter;
                    btnCancelMemo.Cursor = Cursors.Default;
                    btnCancelMemo.BackColor = Color.Transparent;
                    btnCancelMemo.Click += new EventHandler(btnCancelMemo_Click);

                    // --- TEXT BOX ---
                    if (textBox != null) textBox.Hide();
                    // The previous memo box is hidden but not removed, and a new box replaces it
                    // in the textBox field each time this branch runs.
                    this.textBox = new System.Windows.Forms.TextBox();

                    // --- Reset location and size text box ---
                    Rectangle rec = dgvElementsEdit.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    textBox.Parent = this;
                    textBox.Multiline = true;
                    textBox.ScrollBars = ScrollBars.Both;
                    // The width is the column width less two pixels, and the height is 735 - 560 =
                    // 175 pixels; both are scaled by Global.DpiRecalc.
                    textBox.Size = new System.Drawing.Size(Global.DpiRecalc(dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].Width) - 2, Global.DpiRecalc(735-560));
                    textBox.Left = rec.Left;
                    // The box sits just below the cell, with 90 scaled pixels added for the part
                    // of the form above the grid.
                    textBox.Top = Global.DpiRecalc(90) + rec.Top + rec.Height;
                    if (textBox.Top + textBox.Height > ClientSize.Height) {
                        // If the box would go past the bottom of the form, its height is cut so
                        // that it ends at the client edge.
                        textBox.Height = ClientSize.Height - textBox.Top;
                    }

                    // --- Asegurarnos de que está por delante de la grid ---
                    textBox.BringToFront();

                    // --- Btn OK Memo Parent ---
                    btnSaveMemo.Parent = textBox;

                    // --- Btn Delete Memo Parent ---
                    btnCancelMemo.Parent = textBox;

                    // --- Location of the button relative to the text box ---
                    btnSaveMemo.Location = new Point(textBox.ClientSize.Width - Global.DpiRecalc(48), textBox.ClientSize.Height - Global.DpiRecalc(24));
                    // Both buttons go in the lower right corner of the text box, 48 and 25 scaled
                    // pixels from the right edge and 24 from the bottom, so they sit side by side.
                    btnCancelMemo.Location = new Point(textBox.ClientSize.Width - Global.DpiRecalc(25), textBox.ClientSize.Height - Global.DpiRecalc(24));

                    // The memo is stored as bytes and decoded as UTF-8; an empty cell leaves the
                    // new box empty.
                    if (!string.IsNullOrEmpty(dgvElementsEdit.CurrentCell.Value.ToString())) {
                        byte[] memoBytes = (byte[])dgvElementsEdit.CurrentCell.Value;
                        textBox.Text = System.Text.Encoding.UTF8.GetString(memoBytes, 0, memoBytes.Length);
                    }

                    // --- Asignamos el foco al TextBox ---
                    textBox.Focus();

                    // --- Move Cursor at end of text
                    textBox.SelectionStart = textBox.Text.Length;
                }
            }
            catch (SystemException ex) {
                // Errors from any editor branch, including the casts and the dialogs, are shown to
                // the user and not passed to the caller.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Show Lookup screen
        /// </summary>
        /// <param name="value">current text</param>
        /// <param name="sender">Sender in Field names</param>
        /// <param name="keyValue">return value</param>
        /// <param name="matThick">return value</param>
        private void ShowPage(string value, string sender, ref string keyValue, ref string matThick)
        {
            // The current cell text is put in the shared CellValue2.Value2 before the lookup form
            // opens.
            CellValue2.Value2 = value;
            using (FormLookup openRecords =
                new FormLookup(LookupTypes.LookupMaterials)) {
                // LookUpSettings, which receives the calling column name, is set only when the
                // cell is empty.
                if (string.IsNullOrEmpty(value)) openRecords.LookUpSettings = sender;
                if (openRecords.ShowDialog() == DialogResult.OK) {
                    // Only an OK result fills the two ref values and enables save; after Cancel
                    // the caller's values stay empty.
                    keyValue = openRecords.KeyValue;
                    matThick = openRecords.MatThick;
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Change material in EL_MAT1_KEY Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void eL_MAT1_KEY(string keyValue, string matThick)
        {
            // An empty key means the lookup was cancelled, so the row is left unchanged.
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_MAT1_KEY field. ---
                effctRow["EL_MAT1_KEY"] = keyValue;
                // After the row changes, the current grid row's editable fields are enabled or
                // disabled again to match the new material.
                effctRow["EL_MAT1_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// Change material in EL_MAT2_KEY Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void eL_MAT2_KEY(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_MAT2_KEY field. ---
                effctRow["EL_MAT2_KEY"] = keyValue;
                effctRow["EL_MAT2_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// Change material in EL_EF MAT Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void EL_EF_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_EF_MAT field. ---
                effctRow["EL_EF_MAT"] = keyValue;
                effctRow["EL_EF_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// Change material in EL_EB_MAT Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void EL_EB_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_EB_MAT field. ---
                effctRow["EL_EB_MAT"] = keyValue;
                effctRow["EL_EB_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// Change material in EL_EL_MAT Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void EL_EL_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_EL_MAT field. ---
                effctRow["EL_EL_MAT"] = keyValue;
                effctRow["EL_EL_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// Change material in EL_ER_MAT Field
        /// </summary>
        /// <param name="keyValue">New value</param>
        /// <param name="matThick">New value</param>
        private void EL_ER_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue)) {
                DataRowView effctRow = (DataRowView)eLEMENTSBindingSource.Current;
                if (effctRow == null) return;

                // --- Elements is EL_ER_MAT field. ---
                effctRow["EL_ER_MAT"] = keyValue;
                effctRow["EL_ER_THK"] = matThick;

                // --- Element's thought ---
                EnabledDisableGridFields(dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex]);
            }
        }

        /// <summary>
        /// dgvELEMEXTRAMAT CellDoubleClick
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void dgvELEMEXTRAMAT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index -1 is the row header, which has no column to look up.
            if (e.ColumnIndex == -1)
                return;
            try {
                // Only the material key column of the extra-materials grid opens a lookup on
                // double-click.
                if (dgvELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "EEM_MAT_KEY") {
                    LookUpdgvELEMEXTRAMAT(e);
                }
            }
            catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Confing LookupdgvELEMEXTRAMAT
        /// </summary>
        /// <param name="e">Event variable</param>
        private void LookUpdgvELEMEXTRAMAT(DataGridViewCellEventArgs e)
        {            
            try {
                // The error flag is reset here and read after CellEndEditELEMEXTRAMAT runs, so a
                // result left from an earlier lookup can't affect this one.
                ErrorEEM_MAT_KEY = false;
                DataGridViewRow row = dgvELEMEXTRAMAT.Rows[dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                
                DataRowView bindingRow = (DataRowView)eLEMEXTRAMATBindingSource.Current;

                // The current key goes into CellValue2.Value2 so the lookup form gets it, the same
                // as in ShowPage.
                CellValue2.Value2 = bindingRow["EEM_MAT_KEY"].ToString();
                using (FormLookup openRecords = new FormLookup(LookupTypes.LookupMaterials)) {
                    if (string.IsNullOrEmpty(bindingRow["EEM_MAT_KEY"].ToString())) openRecords.LookUpSettings = "EEM_MAT_KEY";
                    if (openRecords.ShowDialog() == DialogResult.OK) {

                        // The chosen key is written both to the bound row and to the visible key
                        // cell, so the end-edit checks see the new value.
                        bindingRow["EEM_MAT_KEY"] = openRecords.KeyValue;
                        row.Cells["dataGridViewTextBoxColumn117"].Value = openRecords.KeyValue;

                        // --- In CellEndEdit events we have several events in the grid, defined in CellEndEditELEMEXTRAMAT ---
                        CellEndEditELEMEXTRAMAT(e);
                        Key.sKey = string.Empty;
                        // Key.sKey is cleared before the grid goes back into edit mode, and again
                        // in finally, so no stored key is left on any path out.
                        dgvELEMEXTRAMAT.BeginEdit(true);

                        // --- If the material is repeated or does not exist ---
                        if (ErrorEEM_MAT_KEY) {
                            // A rejected key is cleared. The current cell then moves to the next
                            // column and back, so the key cell ends up current again for a new
                            // entry.
                            bindingRow["EEM_MAT_KEY"] = string.Empty;
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["dataGridViewTextBoxColumn118", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["dataGridViewTextBoxColumn117", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                        }
                        else {
                            // An accepted key moves the current cell on to the next column.
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["dataGridViewTextBoxColumn118", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                        }

                        // --- Edition ends and bindings are updated ---
                        dgvELEMEXTRAMAT.CurrentRow.DataGridView.EndEdit();
                        CurrencyManager currencyManager1 = (CurrencyManager)dgvELEMEXTRAMAT.BindingContext[dgvELEMEXTRAMAT.DataSource, dgvELEMEXTRAMAT.DataMember];
                        currencyManager1.EndCurrentEdit();
                        eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
            finally {
                Key.sKey = string.Empty;
            }            
        }

        /// <summary>
        /// dgvELEMEXTRAMAT CellEndEdit
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Event variable</param>
        private void dgvELEMEXTRAMAT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A typed edit in the extra-materials grid goes through the same checks as a lookup
            // result.
            CellEndEditELEMEXTRAMAT(e);
        }
        #endregion
    }
}
