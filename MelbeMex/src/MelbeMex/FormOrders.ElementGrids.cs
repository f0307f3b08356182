/*
 * Handles keys, mouse clicks, painting and lookup dialogs for three grids on the order form's
 * element tab: the current element's extra materials (dgvORELEMEXTRAMAT), its CNC commands
 * (dgvORELEMCNC), and the element list (dgvORELEMENTS). Editing keys enable btnSaveOrElements, and
 * some keys also set orElementExtraMatChange, which SaveOrElemExtraMat reads and clears. A click
 * on a grid's empty area writes that grid's rows and then the elements. Lookups store the old cell
 * value in CellValue2.Value2 and show a FormLookup dialog. On OK they write the chosen key with
 * SetValueOrElements and commit the binding sources; on cancel they clear Key.sKey. Most event
 * handlers return at once when readOnlyPermission is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VelraLin;
using System.Linq;
using System.Data;
using VelraLin.LanguageSupport;
using MelbeMex;

namespace MelbeMex {
	public partial class FormOrders : Form {
       

        /// <summary>
        /// Any key other than F9 pressed without Ctrl enables the save button and returns before
        /// the flag line. A plain typed key therefore does not set orElementExtraMatChange here. F9
        /// and every Ctrl combination reach the flag line: Ctrl+C sets the flag but leaves the
        /// button alone, while Ctrl+V sets both.
        /// </summary>
        private void dgvORELEMEXTRAMAT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (readOnlyPermission) { return; }
            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    // The lookup opens only when the current cell's column is bound to
                    // OEEM_MAT_KEY. F9 in any other column just sets the change flag.
                    if (dgvORELEMEXTRAMAT.Columns[dgvORELEMEXTRAMAT.CurrentCellAddress.X].DataPropertyName == "OEEM_MAT_KEY")
                    {
                        // Wraps the current cell's column and row in cell event args so the lookup
                        // can pass them to CellEndEditORELEMEXTRAMAT.
                        DataGridViewCellEventArgs dataGridCell = new DataGridViewCellEventArgs(dgvORELEMEXTRAMAT.CurrentCellAddress.X, dgvORELEMEXTRAMAT.CurrentCellAddress.Y);
                        LookUpdgvORELEMEXTRAMAT(dataGridCell);
                    }
                }
                if (e.KeyCode != Keys.F9 && !e.Control) { btnSaveOrElements.Enabled = true; return; }
                if (e.Control)
                {
                    if (e.KeyCode == Keys.V)
                    {
                        btnSaveOrElements.Enabled = true;

                    }
                }
                orElementExtraMatChange = true;
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Delete, with or without Ctrl, asks for confirmation. The caption joins the label text
        /// without its colons, the tab text and the form title with arrows, and the item shows as
        /// key-description. On Yes the row is deleted from the database by its OEEM_IDX before it
        /// is removed from bsOrElemExtraMat, because drv is the binding source's current row.
        /// </summary>
        private void dgvORELEMEXTRAMAT_KeyDown(object sender, KeyEventArgs e) {
            if (readOnlyPermission) { return; }
            try {
                if ((e.KeyCode == Keys.Delete && e.Control) || (e.KeyCode == Keys.Delete)) {

                    var drv = ( DataRowView )bsOrElemExtraMat.Current;
                    // With no current row there is nothing to delete, and no prompt is shown.
                    if (drv == null) {
                        return;
                    }


                    DialogResult result = MessageBoxes.ShowDelete(null, lblPosebniMaterial.Text.Replace(":", "") + " --> " + tabElementi.Text + " --> " + this.Text, drv["OEEM_MAT_KEY"].ToString() + "-" + drv["OEEM_MAT_DESC"].ToString());
                    if (result == DialogResult.Yes) {
                        OrElemExtraMat.OrElemExtraMatDal oOrElemExtraMatDal = new OrElemExtraMat.OrElemExtraMatDal();
                        oOrElemExtraMatDal.Delete(MtConvert.StrToInt(drv["OEEM_IDX"].ToString()));
                        bsOrElemExtraMat.RemoveCurrent();
                    }

                }
            }
            catch (SystemException ex){ MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Detaches CellValidating while this method writes cells, so UndoSupport2 does not
        /// validate those writes. The finally block reattaches it on every path, including an
        /// exception. ErrorOEEM_MAT_KEY is reset so that only a value set during this lookup is
        /// acted on.
        /// </summary>
        private void LookUpdgvORELEMEXTRAMAT(DataGridViewCellEventArgs e) {
            try {
                dgvORELEMEXTRAMAT.CellValidating -= dgvORELEMEXTRAMAT_CellValidating;
                ErrorOEEM_MAT_KEY = false;
                DataGridViewRow row = dgvORELEMEXTRAMAT.Rows[dgvORELEMEXTRAMAT.CurrentCell.RowIndex];
                if (row.Cells["OEEM_MAT_KEY"].Value != null) {
                    // If the cell is null, CellValue2.Value2 keeps whatever it held before.
                    CellValue2.Value2 = row.Cells["OEEM_MAT_KEY"].Value.ToString();
                }
                using (FormLookup formLookup = new FormLookup(LookupTypes.LookupMaterials)) {

                    // LookUpSettings is set only when the cell holds a value whose text is empty,
                    // which includes DBNull. A null cell skips it.
                    if (row.Cells["OEEM_MAT_KEY"].Value != null) {
                        if (String.IsNullOrEmpty(row.Cells["OEEM_MAT_KEY"].Value.ToString())) {
                            formLookup.LookUpSettings = OEEM_MAT_KEY.Name;
                        }
                    }


                    if (formLookup.ShowDialog() == DialogResult.OK) {
                        row.Cells["OEEM_MAT_KEY"].Value = formLookup.KeyValue;
                        // Runs the grid's end-edit handling on the same cell, as if the key had
                        // been typed. ErrorOEEM_MAT_KEY is tested after this call.
                        CellEndEditORELEMEXTRAMAT(e);
                        Key.sKey = string.Empty;

                        // When the key is in error, focus stays on the key column. Otherwise focus
                        // moves on to the quantity column, if that column is visible.
                        if (ErrorOEEM_MAT_KEY) {
                            if (dgvORELEMEXTRAMAT["OEEM_MAT_KEY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Visible) {
                                dgvORELEMEXTRAMAT.CurrentCell = dgvORELEMEXTRAMAT["OEEM_MAT_KEY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex];
                            }
                        }
                        else if (dgvORELEMEXTRAMAT["OEEM_QTY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Visible) {
                            dgvORELEMEXTRAMAT.CurrentCell = dgvORELEMEXTRAMAT["OEEM_QTY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex];
                        }

                        // These defaults (5, 0 and "SO") match those in SaveOrElemExtraMat, so the
                        // grid shows what will be stored. Keep the two places in step.
                        if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_AUTO"].Value))) {
                            row.Cells["OEEM_AUTO"].Value = 5;
                        }

                        if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_BUILTIN"].Value))) {
                            row.Cells["OEEM_BUILTIN"].Value = 0;
                        }

                        if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_LAY"].Value))) {
                            row.Cells["OEEM_LAY"].Value = "SO";
                        }

                        // Puts the current cell into edit mode and marks it dirty, so the grid
                        // treats the row as having uncommitted changes.
                        dgvORELEMEXTRAMAT.BeginEdit(true);
                        dgvORELEMEXTRAMAT.NotifyCurrentCellDirty(true);

                        // The key is blanked, then the current cell hops to OEEM_QTY and back.
                        // Each hop checks visibility on its own, so the cell ends on the key
                        // column whenever that column is visible.
                        if (ErrorOEEM_MAT_KEY) {
                            row.Cells["OEEM_MAT_KEY"].Value = "";
                            if (dgvORELEMEXTRAMAT["OEEM_QTY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Visible) {
                                dgvORELEMEXTRAMAT.CurrentCell = dgvORELEMEXTRAMAT["OEEM_QTY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex];
                            }
                            if (dgvORELEMEXTRAMAT["OEEM_MAT_KEY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex].Visible) {
                                dgvORELEMEXTRAMAT.CurrentCell = dgvORELEMEXTRAMAT["OEEM_MAT_KEY", dgvORELEMEXTRAMAT.CurrentCell.RowIndex];
                            }
                        }

                        btnSaveOrElements.Enabled = true;
                    }
                    else {
                        // Only Key.sKey is cleared on cancel. CellValue2.Value2 keeps the value
                        // stored before the dialog.
                        Key.sKey = String.Empty;
                    }
                }
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);

            }
            finally {
                dgvORELEMEXTRAMAT.CellValidating += dgvORELEMEXTRAMAT_CellValidating;

            }
        }

        /// <summary>
        /// A click that hits no cell, header or scroll bar saves the extra materials and then the
        /// elements, and disables the save button. The extra materials go first because
        /// SaveOrElemExtraMat reads the current element's OE_OR_KEY and OE_EL_ID.
        /// </summary>
        private void dgvORELEMEXTRAMAT_MouseClick(object sender, MouseEventArgs e) {
            if (readOnlyPermission) { return; }

            DataGridView.HitTestInfo info = dgvORELEMEXTRAMAT.HitTest(e.X, e.Y);
            if (info.Type == DataGridViewHitTestType.None) {
                SaveOrElemExtraMat();
                SaveOrElements(true);
                btnSaveOrElements.Enabled = false;
            }


        }

        /// <summary>
        /// Writes every non-new grid row with a material through UpdateOrInsert, linked to the current element's
        /// order key and element id. It does nothing when no element is current. Rows are written
        /// only when the change flag is set, but the flag is cleared afterwards either way.
        /// </summary>
        private void SaveOrElemExtraMat() {
            try {
                var drv = ( DataRowView )oRELEMENTSBindingSource.Current;
                if (drv == null) {
                    return;
                }
                // Commits any cell still being edited, so the loop below reads its value.
                dgvORELEMEXTRAMAT.EndEdit();

                if (orElementExtraMatChange) {
                    foreach (DataGridViewRow row in dgvORELEMEXTRAMAT.Rows) {
                        // Rows with no material code are left out, as the position materials' save
                        // discards them (Mono's grid adds an empty row besides the one typed into).
                        if (!row.IsNewRow && Convert.ToString(row.Cells["OEEM_MAT_KEY"].Value) != string.Empty) {

                            // A quantity cell is converted with StrToFloatCC. AUTO, BUILTIN and
                            // LAY fall back to 5, 0 and "SO" when their cell text is empty.
                            int newKey = new OrElemExtraMat.OrElemExtraMatDal().UpdateOrInsert(new OrElemExtraMat.OrElemExtraMatBp {
                                OeemIdx = MtConvert.StrToInt(Convert.ToString(row.Cells["OEEM_IDX"].Value)),
                                OeemOrKey = drv["OE_OR_KEY"].ToString(),
                                OeemElId = MtConvert.StrToInt(drv["OE_EL_ID"].ToString()),
                                OeemMatKey = Convert.ToString(row.Cells["OEEM_MAT_KEY"].Value),
                                OeemQty = MtConvert.StrToFloatCC(Convert.ToString(row.Cells["OEEM_QTY"].Value)),
                                OeemAuto = String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_AUTO"].Value)) ? 5 : MtConvert.StrToInt(Convert.ToString(row.Cells["OEEM_AUTO"].Value)),
                                OeemBuiltin = String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_BUILTIN"].Value)) ? 0 : MtConvert.StrToInt(Convert.ToString(row.Cells["OEEM_BUILTIN"].Value)),
                                OeemLay = String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_LAY"].Value)) ? "SO" : Convert.ToString(row.Cells["OEEM_LAY"].Value)
                            });

                            // A row without OEEM_IDX receives the key returned by UpdateOrInsert.
                            // The next save then sends that key with the row.
                            if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_IDX"].Value))) {
                                row.Cells["OEEM_IDX"].Value = newKey;
                            }


                            // Writes the same defaults that were sent to the database back into
                            // the grid, so the row shows what was stored.
                            if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_AUTO"].Value))) {
                                row.Cells["OEEM_AUTO"].Value = 5;
                            }

                            if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_BUILTIN"].Value))) {
                                row.Cells["OEEM_BUILTIN"].Value = 0;
                            }

                            if (String.IsNullOrEmpty(Convert.ToString(row.Cells["OEEM_LAY"].Value))) {
                                row.Cells["OEEM_LAY"].Value = "SO";
                            }


                            bsOrElemExtraMat.Find("OEEM_IDX", newKey);

                        }

                    }
                }

                // If no element is current, the method returns before this line, so the flag stays
                // set.
                orElementExtraMatChange = false;
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);

            }

        }

        /// <summary>
        /// Shows the OEEM_BUILTIN cell in bold red, including when it is selected, if its text is
        /// "1". Row -1 is the column header and is skipped.
        /// </summary>
        private void dgvORELEMEXTRAMAT_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                if (e.RowIndex == -1) { return; }

                if (dgvORELEMEXTRAMAT.Columns["OEEM_BUILTIN"].Index == e.ColumnIndex && e.RowIndex >= 0) {

                    if ((dgvORELEMEXTRAMAT["OEEM_BUILTIN", e.RowIndex].Value != null) && dgvORELEMEXTRAMAT["OEEM_BUILTIN", e.RowIndex].Value.ToString() == "1") {
                        e.CellStyle.ForeColor = Color.Red;
                        e.CellStyle.SelectionForeColor = Color.Red;
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);

                    }
                }
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);

            }
        }

        /// <summary>
        /// Delegates all validation to UndoSupport2, passing this form. LookUpdgvORELEMEXTRAMAT
        /// detaches this handler while it writes cells.
        /// </summary>
        private void dgvORELEMEXTRAMAT_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            UndoSupport2.dgvORELEMEXTRAMAT_CellValidating(this, sender, e);
        }

        #region ORE_ELEMCNC

        /// <summary>
        /// Delete, with or without Ctrl, asks for confirmation, showing the current row's
        /// OEC_COMMAND. On Yes it removes every selected row from the grid, not just the current
        /// one. The try block covers only the removal and save; an exception from the prompt is not
        /// caught here.
        /// </summary>
        private void dgvORELEMCNC_KeyDown(object sender, KeyEventArgs e) {
            if (readOnlyPermission) { return; }
            if ((e.KeyCode == Keys.Delete && e.Control) || (e.KeyCode == Keys.Delete)) {

                var drv = ( DataRowView )oRELEMCNCBindingSource.Current;
                if (drv == null) {
                    return;
                }


                DialogResult result = MessageBoxes.ShowDelete(null, lblCncNastavitve.Text.Replace(":", "") + " --> " + tabElementi.Text + " --> " + this.Text, drv["OEC_COMMAND"].ToString());
                if (result == DialogResult.Yes) {
                    try {
                        foreach (DataGridViewRow row in dgvORELEMCNC.SelectedRows) {
                            dgvORELEMCNC.Rows.RemoveAt(row.Index);

                        }
                        // Validate and EndEdit commit pending edits first. UpdateAll then sends
                        // the removals in dataSet1 to the database, and LoadORELEMCNC reloads the
                        // grid.
                        this.Validate();
                        this.oRELEMCNCBindingSource.EndEdit();
                        this.tableAdapterManager.UpdateAll(this.dataSet1);
                        LoadORELEMCNC();
                        btnSaveOrElements.Enabled = true;

                    }
                    catch (SystemException ex){
                        MessageBoxes.ShowErrorException(ex);

                    }

                }

            }

        }

        /// <summary>
        /// A click on the grid's empty area writes the CNC rows and then the elements.
        /// </summary>
        private void dgvORELEMCNC_MouseClick(object sender, MouseEventArgs e) {
            if (readOnlyPermission) { return; }
            DataGridView.HitTestInfo info = dgvORELEMCNC.HitTest(e.X, e.Y);
            if (info.Type == DataGridViewHitTestType.None) {
                SaveOrElemCnc();
            }
        }

        /// <summary>
        /// Runs in a fixed order: Validate commits the focused control, EndEdit commits the bound
        /// row, and UpdateAll writes every changed table in dataSet1. After that come the element
        /// save, the reload, and disabling the button. If any step throws, the later steps are
        /// skipped and the button keeps its state.
        /// </summary>
        private void SaveOrElemCnc() {
            try {
                this.Validate();
                this.oRELEMCNCBindingSource.EndEdit();
                this.tableAdapterManager.UpdateAll(this.dataSet1);
                SaveOrElements(true);
                LoadORELEMCNC();
                btnSaveOrElements.Enabled = false;
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvORELEMCNC_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }

        /// <summary>
        /// The grid reuses its editing text box across cells. Removing the handler before adding it
        /// keeps it attached exactly once.
        /// </summary>
        private void dgvORELEMCNC_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            var tb = e.Control as DataGridViewTextBoxEditingControl;
            if (tb != null) {
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORELEMCNC_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORELEMCNC_PreviewKeyDown);
            }
        }

        /// <summary>
        /// A key other than F9 pressed without Ctrl, or Ctrl+V, enables the save button. F9 and
        /// other Ctrl combinations change nothing.
        /// </summary>
        private void dgvORELEMCNC_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (readOnlyPermission) { return; }
            try {
                if (e.KeyCode != Keys.F9 && !e.Control) { btnSaveOrElements.Enabled = true; return; }

                if (e.Control) {
                    if (e.KeyCode == Keys.V) {
                        btnSaveOrElements.Enabled = true;

                    }
                }
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);

            }
        }

        #endregion ORE_ELEMCNC

        private void dgvORELEMENTS_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (readOnlyPermission) { return; }
            // The test is true for any non-null OE_EL_ID value, DBNull included, and false only
            // for null.
            if ((Convert.ToString(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_ID"].Value) != "") || (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_ID"].Value != null)) {
                CheckPicture();
                ValidateAll();
            }
        }

        /// <summary>
        /// Picks an action from the clicked column's DataPropertyName. The position key opens the
        /// positions lookup, and the element key opens the elements lookup followed by ValidateAll.
        /// Material, surface and variant columns open the materials lookup for that column, and
        /// remark or box columns open ShowRemarks. Size columns act only in MegaCAD mode.
        /// </summary>
        private void dgvORELEMENTS_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (readOnlyPermission) { return; }
            try {
                // Row-header cells have column index -1, which cannot index Columns.
                if (e.ColumnIndex == -1) { return; }
                if (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_POS_KEY") {
                    LookUpOE_POS_KEY();
                }
                else if (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_EL_KEY") {
                    LookUpOE_EL_KEY();
                    ValidateAll();
                }
                else if ((dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_MAT1_KEY") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_MAT2_KEY") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_EF_MAT") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_EB_MAT") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_EL_MAT") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_ER_MAT") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_SUR_F") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_SUR_B") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_SUR_F2") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_SUR_B2") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_VAR_F") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_VAR_B")) {
                    LookUpMaterials(dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName.ToString());
                }
                else if ((dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_REMARK") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_REMARK2") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_REMARK3") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_BOX") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_BOX2")) {
                    this.ShowRemarks(dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName.ToString(), null, sender);
                }
                else if ((dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_LEN") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_WID") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_MAT1_THK") || (dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName == "OE_MAT2_THK")) {
                    // Records the row and column, sets CurrentAction to GetLength, and then sets
                    // DialogResult. Setting DialogResult closes the form when it is shown modally.
                    if (Global.Params.InMegaCAD == true) {
                        MegaCadRowIndex = this.dgvORELEMENTS.CurrentCell.RowIndex;
                        this.getDistancePropertyName = dgvORELEMENTS.Columns[e.ColumnIndex].DataPropertyName;
                        CurrentAction = ElementListActions.GetLength;
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (SystemException ex){
                MessageBoxes.ShowErrorException(ex);

            }
        }

        /// <summary>
        /// SetKeyValue runs first, so the row has an OE_EL_ID and a position key before the element
        /// data is copied. OE_EL_NR is read before SetValueOEELKey and written back after it, so
        /// the copy cannot change the number. The method has no try block, so exceptions reach the
        /// caller.
        /// </summary>
        private void LookUpOE_EL_KEY(Boolean newRecord=false) {
            CellValue2.Value2 = Convert.ToString(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_KEY"].Value);
            using (FormLookup formLookup = new FormLookup(LookupTypes.LookupElements)) {

                if (formLookup.ShowDialog() == DialogResult.OK) {
                    SetValueOrElements("OE_EL_KEY", formLookup.KeyValue);
                    SetKeyValue();

                    var tempOePosKey = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_NR"].Value.ToString();

                    SetValueOEELKey(formLookup.KeyValue,newRecord);
                    SetValueOrElements("OE_EL_NR", tempOePosKey);
                    GetElemThk();
                    // Ends edits in all grids and the element currency manager, so values written
                    // by the copy reach the data source.
                    this.dgvORELEMEXTRAMAT.EndEdit();
                    this.dgvORELEMCNC.EndEdit();
                    this.dgvORELEMACT.EndEdit();
                    this.dgvORELEMENTS.CurrentRow.DataGridView.EndEdit();
                    this.dgvORELEMENTS.EndEdit();
                    var currencyMan = ( CurrencyManager )this.dgvORELEMENTS.BindingContext[this.dgvORELEMENTS.DataSource, dgvORELEMENTS.DataMember];
                    currencyMan.EndCurrentEdit();

                    if (dgvORELEMENTS["OE_QTY", dgvORELEMENTS.CurrentCell.RowIndex].Visible) {
                        dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_QTY", dgvORELEMENTS.CurrentCell.RowIndex];

                    }
                    btnSaveOrElements.Enabled = true;

                }
                else {
                    Key.sKey = String.Empty;
                }
            }
        }

        /// <summary>
        /// For OE_MAT1_KEY the lookup also sets MAT_DESC1 and MAT_KEY2. The thickness is copied for
        /// both main materials unless MATERIALS.GetWUn returns M3 or KM3. For edge materials (EF,
        /// EB, EL, ER) the matching THK column receives MatThick.
        /// </summary>
        private void LookUpMaterials(string ColumnName) {
            CellValue2.Value2 = Convert.ToString(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells[ColumnName].Value);
            using (FormLookup formLookup = new FormLookup(LookupTypes.LookupMaterials)) {
                if (formLookup.ShowDialog() == DialogResult.OK) {

                    SetKeyValue();
                    SetValueOrElements(ColumnName, formLookup.KeyValue);
                    if (ColumnName == "OE_MAT1_KEY") {
                        SetValueOrElements("MAT_DESC1", formLookup.Description);
                        var wUn = MATERIALS.GetWUn(formLookup.KeyValue);
                        var istuletina = wUn == "M3" || wUn == "KM3";

                        if (!istuletina) {
                            SetValueOrElements("OE_MAT1_THK", formLookup.MatThick);
                        }
                        SetValueOrElements("MAT_KEY2", formLookup.KeyValue2);
                    }
                    else if (ColumnName == "OE_MAT2_KEY") {
                        var wUn = MATERIALS.GetWUn(formLookup.KeyValue);
                        var istuletina = wUn == "M3" || wUn == "KM3";

                        if (!istuletina) {
                            SetValueOrElements("OE_MAT2_THK", formLookup.MatThick);
                        }

                    }
                    if (ColumnName == "OE_MAT1_KEY") {
                        // The cell ReadOnly flags copy the matching text boxes' ReadOnly both here
                        // and again after EndSourceEdit and GetElemThk. The grid ends with
                        // whatever the boxes hold after those calls.
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_THK"].ReadOnly = textOE_MAT1_THK.ReadOnly;
                    }
                    else if (ColumnName == "OE_MAT2_KEY") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_THK"].ReadOnly = textOE_MAT2_THK.ReadOnly;
                    }
                    else if (ColumnName == "OE_EF_MAT") {
                        SetValueOrElements("OE_EF_THK", formLookup.MatThick);
                    }
                    else if (ColumnName == "OE_EB_MAT") {
                        SetValueOrElements("OE_EB_THK", formLookup.MatThick);
                    }
                    else if (ColumnName == "OE_EL_MAT") {
                        SetValueOrElements("OE_EL_THK", formLookup.MatThick);
                    }
                    else if (ColumnName == "OE_ER_MAT") {
                        SetValueOrElements("OE_ER_THK", formLookup.MatThick);
                    }
                    this.SetNewExistCellPosition();
                    dgvORELEMENTS.EndEdit();
                    this.EndSourceEdit();
                    GetElemThk();

                    if (ColumnName == "OE_MAT1_KEY") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_THK"].ReadOnly = textOE_MAT1_THK.ReadOnly;
                    }
                    else if (ColumnName == "OE_MAT2_KEY") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_THK"].ReadOnly = textOE_MAT2_THK.ReadOnly;
                    }
                    else if (ColumnName == "OE_EF_MAT") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_THK"].ReadOnly = textOE_EF_THK.ReadOnly;
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_RIB"].ReadOnly = textOE_EF_RIB.ReadOnly;
                    }
                    else if (ColumnName == "OE_EB_MAT") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_THK"].ReadOnly = textOE_EB_THK.ReadOnly;
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_RIB"].ReadOnly = textOE_EB_RIB.ReadOnly;
                    }
                    else if (ColumnName == "OE_EL_MAT") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_THK"].ReadOnly = textOE_EL_THK.ReadOnly;
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_RIB"].ReadOnly = textOE_EL_RIB.ReadOnly;
                    }
                    else if (ColumnName == "OE_ER_MAT") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_THK"].ReadOnly = textOE_ER_THK.ReadOnly;
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_RIB"].ReadOnly = textOE_ER_RIB.ReadOnly;
                    }
                    
                    // Unlike the other lookups, this one clears CellValue2.Value2 on both OK and
                    // cancel.
                    CellValue2.Value2 = string.Empty;
                    btnSaveOrElements.Enabled = true;
                }
                else {
                    CellValue2.Value2 = string.Empty;
                    Key.sKey = String.Empty;
                }
            }
        }

        /// <summary>
        /// Writes into the current element row's given column. With no current cell the access
        /// throws and the error is shown.
        /// </summary>
        public void SetValueMat(string ColumnName, string Value) {
            try {
                dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells[ColumnName].Value = Value;
            }
            catch (SystemException ex){ MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Commits and re-reads nothing unless CopyDataFromElements returns true. The element, CNC
        /// and activity sources are each committed before their grids.
        /// </summary>
        public void SetValueOEELKey(string Value, Boolean newRecord=false) {
            try {
                if (CopyDataFromElements(Value,newRecord)) {
                    this.oRELEMENTSBindingSource.EndEdit();
                    this.dgvORELEMENTS.EndEdit();
                    this.oRELEMCNCBindingSource.EndEdit();
                    this.dgvORELEMCNC.EndEdit();
                    this.oRELEMACTBindingSource.EndEdit();
                    this.dgvORELEMACT.EndEdit();
                    // Under Mono the element's boxes do not follow what the copy wrote through the grid.
                    foreach (Binding binding in oRELEMENTSBindingSource.CurrencyManager.Bindings)
                        binding.ReadValue();
                }
            }
            catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Limits the positions lookup to the current order's OP_OR_KEY. In MegaCAD mode an order
        /// without OR_KEY uses GetDummyOrKey instead. With no current order the lookup is not
        /// shown.
        /// </summary>
        private void LookUpOE_POS_KEY() {
            var dgrv = ( DataRowView )oRDERSBindingSource.Current;
            if (dgrv == null) {
                return;
            }
            using (FormLookup formLookup = new FormLookup(LookupTypes.LookupPositions)) {
                if (Global.Params.InMegaCAD) {
                    if (String.IsNullOrEmpty(dgrv["OR_KEY"].ToString())) {
                        formLookup.Filter = "OP_OR_KEY = " + GetDummyOrKey().Quoted();
                    }
                    else {
                        formLookup.Filter = "OP_OR_KEY = " + dgrv["OR_KEY"].ToString().Quoted();
                    }
                }
                else {
                    formLookup.Filter = "OP_OR_KEY = " + dgrv["OR_KEY"].ToString().Quoted();
                }
                if (formLookup.ShowDialog() == DialogResult.OK) {
                    // SetKeyValue may first copy the previous row's position key into an empty
                    // cell. SetValueOrElements then overwrites it with the chosen key.
                    this.SetKeyValue();
                    SetValueOrElements("OE_POS_KEY", formLookup.KeyValue);
                    this.SetNewExistCellPosition();
                    dgvORELEMENTS.Refresh();
                    this.EndSourceEdit();
                    btnSaveOrElements.Enabled = true;
                }
                else {
                    Key.sKey = string.Empty;
                }
            }
        }

        /// <summary>
        /// Commits the element, CNC and activity binding sources. It then cancels any cell edit
        /// still open in the CNC and activity grids, so text typed there but not yet committed is
        /// dropped.
        /// </summary>
        public void EndSourceEdit() {
            this.oRELEMENTSBindingSource.EndEdit();
            this.oRELEMCNCBindingSource.EndEdit();
            this.dgvORELEMCNC.CancelEdit();
            this.oRELEMACTBindingSource.EndEdit();
            this.dgvORELEMACT.CancelEdit();
        }

        /// <summary>
        /// An empty or DBNull OE_EL_ID gets the value from GetLastOE_EL_ID. From the second row on,
        /// an empty OE_POS_KEY copies the row above. For example, row 3 takes row 2's key, while
        /// row 0 keeps its empty key. Both tests read the current cell's row, and nothing happens
        /// when there is no current cell.
        /// </summary>
        public void SetKeyValue() {
            try {
                if (dgvORELEMENTS.CurrentCell != null) {
                    if (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_ID"].Value == null || dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_ID"].Value.ToString() == "") {
                        dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_ID"].Value = GetLastOE_EL_ID();
                    }
                    if (dgvORELEMENTS.CurrentCell.RowIndex > 0) {
                        if ((dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_POS_KEY"].Value == null) || (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_POS_KEY"].Value.ToString() == "")) {
                            dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_POS_KEY"].Value = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex - 1].Cells["OE_POS_KEY"].Value;
                        }
                    }
                }
            }
            catch (SystemException ex){ MessageBoxes.ShowErrorException(ex); }
        }

    }

}
