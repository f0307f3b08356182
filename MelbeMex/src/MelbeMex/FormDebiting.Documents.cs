/*
 * Runs the header-and-lines editing for material documents of the Debiting type: one grid of
 * document headers (dgvMATERIALDOC) and one of their lines (dgvMATERIALDOCLINE), both bound to the
 * dsMaterials data set. The Enabled state of btnSave and btnSaveLine works as the dirty flag. Key
 * presses and lookups set it, SaveData reads it to decide whether to prompt and write, and it is
 * cleared after a save or discard. After the current header changes, FillAdditionData copies
 * MD_DATE into the date box and calls BtnExecuteDisable, which uses MD_STATUS to set what may be
 * edited. Status 0 keeps the lines editable, and any other status locks them. On a locked
 * document, a double-click on a quantity opens a correction behind a password, which saves the new
 * quantity and moves the difference into MATSTOCK.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.dsMaterialsTableAdapters;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        /// <summary>
        /// Moves to the last header, but only after any pending changes are saved or discarded. A
        /// Cancel in the save prompt leaves the position unchanged.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            try
            {
                bool ssaveBeforEditOtherTable = false;
                // With ShowMessage true, SaveData asks the user first. Its out flag is true only
                // when the user chose Cancel.
                SaveData(true, out ssaveBeforEditOtherTable);
                if (ssaveBeforEditOtherTable) { return; }

                this.mATERIALDOCBindingSource.MoveLast();
                // Reads the key from the grid row at the binding position, so this assumes the
                // grid rows are in the same order as the binding source.
                this.lblMD_KEYValue.Text = this.dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Closes the form after a save or a discard. Cancel in the prompt, or no pending change
        /// with the flags already off, decides whether Close runs: Close is skipped only on Cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool saveBeforEditOtherTable = false;
                SaveData(true, out saveBeforEditOtherTable);
                if (!saveBeforEditOtherTable)
                {
                    this.Close();
                }
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Copies the current header's MD_DATE into the date box as dd.MM.yyyy. When the source has
        /// no rows, the box is left as it was, but BtnExecuteDisable still runs.
        /// </summary>
        public void FillAdditionData()
        {
            try
            {
                DateTime dateValue = DateTime.MinValue;
                if (this.mATERIALDOCBindingSource.Count > 0)
                {
                    this.textMD_DATE.Text = String.Empty;
                    this.textMD_DATE.DatePickerHide();
                    // A stored value whose text equals this fixed string, or is empty, counts as
                    // no date and leaves the box blank. Any other text goes through DateTime.Parse
                    // with the current culture.
                    if (((DataRowView)this.mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() == "1. 01. 0001 00:00:00" || ((DataRowView)this.mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() == "")
                    {
                        this.textMD_DATE.Text = String.Empty;
                    }
                    else if (((DataRowView)this.mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() != "")
                    {
                        this.textMD_DATE.Text = DateTime.Parse(((DataRowView)this.mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString()).ToString("dd.MM.yyyy");
                    }
                }

                // Runs after every date refresh, so the editability of the lines always follows
                // the header that is now current.
                BtnExecuteDisable();
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Sets what may be edited on the lines from the current header's MD_STATUS. No current
        /// header, or status 0, unlocks the grid and the buttons. Any other value locks the grid
        /// and the line buttons but leaves the text box editable.
        /// </summary>
        private void BtnExecuteDisable()
        {
            try
            {
                DataRowView mATERIALDOCView = (DataRowView)mATERIALDOCBindingSource.Current;

                // Both handlers are detached first and then attached again in each branch. This
                // keeps repeated calls from subscribing the same handler more than once, which
                // would run a lookup or a delete twice per event.
                dgvMATERIALDOCLINE.CellDoubleClick -= dgvMATERIALDOCLINE_CellDoubleClick;
                dgvMATERIALDOCLINE.KeyDown -= dgvMATERIALDOCLINE_KeyDown;
                if (mATERIALDOCView == null)
                {
                    dgvMATERIALDOCLINE.ReadOnly = false;
                    dgvMATERIALDOCLINE.AllowUserToAddRows = true;
                    this.btnExecute.Enabled = true;
                    this.textMD_TEXT.ReadOnly = false;
                    this.btnSaveLine.Enabled = true;
                    this.btnDeleteLine.Enabled = true;
                    this.textMD_DATE.ReadOnly = false;
                    SetReadOnly();
                    dgvMATERIALDOCLINE.CellDoubleClick += dgvMATERIALDOCLINE_CellDoubleClick;
                    dgvMATERIALDOCLINE.KeyDown += dgvMATERIALDOCLINE_KeyDown;
                    return;
                }
                // StrToInt decides the branch. Only a value that converts to 0 unlocks editing, so
                // status 1 and any other value fall through to the locked branch.
                if (VelraLin.MtConvert.StrToInt(mATERIALDOCView["MD_STATUS"].ToString()) == 0)
                {
                    // 2012.04.13    Dodajanje je še možno
                    dgvMATERIALDOCLINE.ReadOnly = false;
                    dgvMATERIALDOCLINE.AllowUserToAddRows = true;
                    this.btnExecute.Enabled = true;
                    this.textMD_TEXT.ReadOnly = false;
                    this.textMD_DATE.ReadOnly = false;
                    this.btnSaveLine.Enabled = true;
                    this.btnDeleteLine.Enabled = true;
                    SetReadOnly();
                    dgvMATERIALDOCLINE.CellDoubleClick += dgvMATERIALDOCLINE_CellDoubleClick;
                    dgvMATERIALDOCLINE.KeyDown += dgvMATERIALDOCLINE_KeyDown;
                }
                else
                {
                    // In the locked branch, KeyDown stays detached, so the Delete key cannot
                    // remove lines. CellDoubleClick is attached again because the quantity
                    // correction and the stock card are reached through it.
                    dgvMATERIALDOCLINE.ReadOnly = true;
                    dgvMATERIALDOCLINE.AllowUserToAddRows = false;
                    this.btnExecute.Enabled = false;
                    this.textMD_TEXT.ReadOnly = false; ;
                    this.btnSaveLine.Enabled = false;
                    this.btnDeleteLine.Enabled = false;
                    this.textMD_DATE.ReadOnly = true;
                    dgvMATERIALDOCLINE.CellDoubleClick += dgvMATERIALDOCLINE_CellDoubleClick;
                }
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Marks the line columns that are derived or filled by lookup as read-only, even while the
        /// grid itself is editable. BtnExecuteDisable calls it after setting ReadOnly false on the
        /// grid.
        /// </summary>
        private void SetReadOnly()
        {
            try
            {
                this.dgvMATERIALDOCLINE.Columns["MAT_DESC"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_IDX"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_PRICE_DISC"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_VALUE"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_MAT_O_UN"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_DATE"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_KONTO"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MAT_KEY2"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MST_QTY"].ReadOnly = true;
            }
            catch
            {
                this.dgvMATERIALDOCLINE.Columns["MAT_DESC"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_IDX"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_PRICE_DISC"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_VALUE"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_MAT_O_UN"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_DATE"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MDL_KONTO"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MAT_KEY2"].ReadOnly = true;
                this.dgvMATERIALDOCLINE.Columns["MST_QTY"].ReadOnly = true;
            }
        }

        /// <summary>
        /// Shranjevanje določenih polj glave dokumenta
        /// </summary>
        void SaveData(bool ShowMessage, out bool End)
        {
            // End is set to false first, so callers see true only when the user pressed Cancel.
            End = false;
            // Nothing happens unless one of the two dirty flags is on. In that case End stays
            // false and no prompt is shown.
            if (this.btnSave.Enabled || this.btnSaveLine.Enabled)
            {
                bool DoSave = false;
                bool Saved = true;
                if (ShowMessage)
                {
                    DialogResult rslt = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                    if (rslt == DialogResult.Yes)
                    {
                        DoSave = true;
                    }
                    else if (rslt == DialogResult.Cancel)
                    {
                        End = true;
                    }
                    else if (rslt == DialogResult.No)
                    {
                        // Choosing No discards the pending header and line edits and turns off
                        // btnSave. Both flags are then cleared further down, because End is false
                        // and Saved is still true.
                        this.btnSave.Enabled = false;
                        this.mATERIALDOCBindingSource.CancelEdit();
                        this.mATERIALDOCLINEBindingSource.CancelEdit();
                    }
                }
                else
                {
                    // A call with ShowMessage false saves without asking.
                    DoSave = true;
                }

                if (DoSave)
                {
                    try
                    {
                        // The header is written only when btnSave is on. Validate and UpdateDate
                        // push the control values into the row first, because EndEdit and the
                        // adapter Update only see what is already in the row.
                        if (this.btnSave.Enabled)
                        {
                            this.Validate();
                            UpdateDate();
                            this.mATERIALDOCBindingSource.EndEdit();
                            SaveAdditionalData();
                            this.mATERIALDOCTableAdapter.Update(this.dsMaterials.MATERIALDOC);
                        }
                        if (this.btnSaveLine.Enabled)
                        {
                            // The grid's current cell column and row, and the binding position,
                            // are captured before the commit and restored after it. This keeps the
                            // user on the same line and cell after UpdateAll and AcceptChanges.
                            if (dgvMATERIALDOCLINE.CurrentCell != null)
                            {
                                int indedxKol = 0;
                                int indedxKolCur = this.dgvMATERIALDOCLINE.CurrentCell.ColumnIndex;
                                int indedxRowCur = this.dgvMATERIALDOCLINE.CurrentCell.RowIndex;
                                this.dgvMATERIALDOCLINE.EndEdit();
                                DataRowView mDLView = (DataRowView)this.mATERIALDOCLINEBindingSource.Current;
                                indedxKol = this.mATERIALDOCLINEBindingSource.Position;
                                int id = VelraLin.MtConvert.StrToInt(mDLView["MDL_ID"].ToString());
                                // A failure here is shown and marks Saved false, but it does not
                                // stop the rest. Position restore and CalculateStockDebiting still
                                // run, and the flags stay on so the next attempt prompts again.
                                try
                                {
                                    this.Validate();
                                    this.mATERIALDOCLINEBindingSource.EndEdit();
                                    this.tableAdapterManager.UpdateAll(this.dsMaterials);
                                    this.dsMaterials.MATERIALDOCLINE.AcceptChanges();
                                    this.dsMaterials.AcceptChanges();
                                }
                                catch (SystemException ee)
                                {
                                    Saved = false;
                                    MessageBoxes.ShowErrorException(ee);
                                }
                                this.mATERIALDOCLINEBindingSource.Position = indedxKol;
                                this.dgvMATERIALDOCLINE.CurrentCell = this.dgvMATERIALDOCLINE[indedxKolCur, indedxRowCur];
                            }
                        }
                        CalculateStockDebiting();
                    }
                    catch (SystemException e)
                    {
                        Saved = false;
                        MessageBoxes.ShowErrorException(e);
                    }

                }
                // Both flags are cleared only after No or a successful save. Cancel or a failed
                // save keeps them, so the prompt comes back on the next attempt.
                if (!End && Saved)
                {
                    this.btnSave.Enabled = false;
                    this.btnSaveLine.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Writes the date box into the current header's MD_DATE. It is skipped when the key label
        /// is blank, which is the case when no header has been picked.
        /// </summary>
        private void UpdateDate()
        {
            try
            {
                if (!String.IsNullOrEmpty(this.lblMD_KEYValue.Text.Trim()))
                {
                    string Key = this.lblMD_KEYValue.Text.Trim();
                    string Date = this.textMD_DATE.Text;
                    DataRowView R = (DataRowView)this.mATERIALDOCBindingSource.Current;
                    // An empty date box stores DBNull in MD_DATE. Otherwise the text is read as the
                    // box shows it (dd.MM.yyyy), and text that cannot be parsed raises an error
                    // that is shown by the catch below.
                    if (String.Equals(Date, String.Empty))
                    {
                        R["MD_DATE"] = DBNull.Value;
                        this.textMD_DATE.Text = String.Empty;
                    }
                    else
                    {
                            // Parsing uses the exact pattern dd.MM.yyyy, the same one
                            // FillAdditionData writes. So a date loaded into the box comes back
                            // unchanged when it is saved.
                            R["MD_DATE"] = DateTime.ParseExact(Date, "dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture);
                    }
                    this.lblMD_KEYValue.Text = Key;
                }


            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Shranjevanje dodatnih polj glave dokumenta, ki se nahajajo na tabpage stran tehnologij
        /// </summary>
        private void SaveAdditionalData()
        {
            // Only acts when the key label is not blank. It then sets the label to its own trimmed
            // text.
            if (!String.IsNullOrEmpty(this.lblMD_KEYValue.Text.Trim()))
            {
                string Key = this.lblMD_KEYValue.Text.Trim();
                DataRowView R = (DataRowView)this.mATERIALDOCBindingSource.Current;
                this.lblMD_KEYValue.Text = Key;
            }
        }

        /// <summary>
        /// Throws away the pending header and line edits and turns off btnSave. btnSaveLine keeps
        /// its state.
        /// </summary>
        private void btnCloseUnits_Click(object sender, EventArgs e)
        {
            this.btnSave.Enabled = false;
            this.mATERIALDOCBindingSource.CancelEdit();
            this.mATERIALDOCLINEBindingSource.CancelEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.DeleteMaterialDoc();
                // After a delete, the tab handler is called directly with null arguments to
                // refresh the view.
                tabControl2_Selected(null, null);
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Brisanje dokumenta
        /// </summary>
        private void DeleteMaterialDoc()
        {
            try
            {
                if (this.mATERIALDOCBindingNavigator.BindingSource.Count == 0)
                {
                    return;
                }

                DataRowView mDView = (DataRowView)mATERIALDOCBindingSource.Current;

                if (mDView == null) { return; }

                DialogResult rslt = MessageBoxes.ShowDelete(null, this.Text, mDView["MD_KEY"].ToString());
                if (rslt == DialogResult.Yes)
                {
                    // RemoveCurrent leaves the binding position on the neighbouring row. That
                    // position is saved, then put back after the reload, so the selection stays
                    // near the deleted row when the refill returns the same order.
                    this.mATERIALDOCBindingNavigator.BindingSource.RemoveCurrent();
                    DataRowView r = (DataRowView)mATERIALDOCBindingSource.Current;
                    int indeks = this.mATERIALDOCBindingSource.Position;
                    this.Validate();
                    this.mATERIALDOCBindingSource.EndEdit();
                    this.tableAdapterManager.UpdateAll(this.dsMaterials);
                    // The headers are reloaded with only Debiting documents, and the filter is
                    // reset to an always-true expression so no earlier filter hides rows.
                    this.mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC, (int)DocumentTypes.Debiting);
                    SetFilterForMaterialdDoc("1=1"); // izpraznimo filter

                    // The line source is bound again to the FK_MATERIALDOCLINE relation before the
                    // lines are refilled, so it shows only the lines of the current header.
                    this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                    this.mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(this.dsMaterials.MATERIALDOCLINE);

                    this.mATERIALDOCBindingSource.Position = indeks;
                }
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }

        }


        /// <summary>
        /// A click on any header cell copies that header's key into the label and refreshes the
        /// date and the editability.
        /// </summary>
        private void dgvMATERIALDOC_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.lblMD_KEYValue.Text = this.dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
            this.FillAdditionData();
        }

        /// <summary>
        /// Shows readable labels in place of the raw MD_TYPE and MD_STATUS codes. Only the
        /// displayed value changes, not the data. A ColumnIndex of -1 (the row header) is skipped.
        /// </summary>
        private void dgvMATERIALDOC_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (this.dgvMATERIALDOC.Columns[e.ColumnIndex].DataPropertyName == "MD_TYPE")
                    {
                        if (e.Value != null)
                        {
                            if (e.Value.ToString() != "")
                            {
                                // The cell text is compared with the enum cast to decimal and
                                // turned into a string. For example, if Debiting had the value 2,
                                // only the cell text "2" would match, and "2.0" would show
                                // unchanged.
                                if (e.Value.ToString() == Convert.ToString((decimal)DocumentTypes.Init))
                                {
                                    e.Value = CalcuateStockOnDay.InitState;
                                }
                                else if (e.Value.ToString() == Convert.ToString((decimal)DocumentTypes.Acceptance))
                                {
                                    e.Value = CalcuateStockOnDay.Acceptance;
                                }
                                else if (e.Value.ToString() == Convert.ToString((decimal)DocumentTypes.Debiting))
                                {
                                    e.Value = CalcuateStockOnDay.Debiting;
                                }
                            }
                        }
                    }
                    if (this.dgvMATERIALDOC.Columns[e.ColumnIndex].DataPropertyName == "MD_STATUS")
                    {
                        if (e.Value != null)
                        {
                            if (e.Value.ToString() != "")
                            {
                                // Only status texts "0" and "1" get a label. Any other status is
                                // shown as it is stored.
                                if (e.Value.ToString() == "0")
                                {
                                    e.Value = LangSupp.Data.LoadString("FormInitState.vPripravi", "V pripravi");
                                }
                                else if (e.Value.ToString() == "1")
                                {
                                    e.Value = LangSupp.Data.LoadString("FormDebiting.Razknjizeno", "Razknjiženo");
                                }
                            }
                        }
                    }
                }

            }
            catch (SystemException Ee)
            {
                MessageBoxes.ShowErrorException(Ee);
            }

        }

        /// <summary>
        /// A double-click on a header opens the tab at index 2 with that header's data. btnSaveLine
        /// is then turned off, because the refresh does not count as an edit and should not trigger
        /// a save prompt.
        /// </summary>
        private void dgvMATERIALDOC_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.tabControl1.SelectedIndex = 2;
            this.FillAdditionData();
            BtnExecuteDisable();
            this.btnSaveLine.Enabled = false;
        }



        private void FormDebiting_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }

                // Ctrl+P needs Control alone, because ModifierKeys must equal Control exactly.
                // Ctrl+R checks e.Control, so it also fires with Shift or Alt held.
                if (ModifierKeys == Keys.Control && e.KeyCode == Keys.P)
                {
                    this.Print();
                }

                if (e.Control && e.KeyCode == Keys.R)
                {
                    this.Renumber();
                }

                Keys Key = e.KeyCode;
            }
            catch (SystemException Err)
            {
                MessageBoxes.ShowErrorException(Err);
            }

        }

        /// <summary>
        /// The text-box editing control is reused from one cell to the next. Removing the handler
        /// before adding it keeps exactly one PreviewKeyDown subscription, so each key is handled
        /// once.
        /// </summary>
        private void dgvMATERIALDOCLINE_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= dgvMATERIALDOCLINE_PreviewKeyDown;
                tb.PreviewKeyDown += dgvMATERIALDOCLINE_PreviewKeyDown;
            }
        }

        /// <summary>
        /// F9 opens the lookup that matches the current column: orders for MDL_ORDER_NR, materials
        /// for MDL_MAT_KEY, and nothing for other columns. Any other key in a cell editor marks the
        /// lines as changed by turning on btnSaveLine.
        /// </summary>
        private void dgvMATERIALDOCLINE_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                // F9 lookup
                if (this.dgvMATERIALDOCLINE.Columns[this.dgvMATERIALDOCLINE.CurrentCellAddress.X].DataPropertyName == "MDL_ORDER_NR")
                {
                    LookUpMDL_ORDER_NR();
                }
                else if (this.dgvMATERIALDOCLINE.Columns[this.dgvMATERIALDOCLINE.CurrentCellAddress.X].DataPropertyName == "MDL_MAT_KEY")
                {
                    LookUpMDL_MAT_KEY();
                }
            }
            else
            {
                this.btnSaveLine.Enabled = true;
            }
        }



        /// <summary>
        /// What a double-click on a line does depends on the column and the header status. Lookups
        /// work only at status 0, the stock card opens at any status, and the quantity correction
        /// works only at status 1.
        /// </summary>
        private void dgvMATERIALDOCLINE_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataRowView mDView = (DataRowView)mATERIALDOCBindingSource.Current;
                if (mDView == null) { return; }

                // Status 0 means the document is still being prepared, so the order and material
                // lookups are allowed only then.
                if (VelraLin.MtConvert.StrToInt(mDView["MD_STATUS"].ToString()) == 0) // 0 - v pripravi -> ni prevzeleno
                {
                    if (this.dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_ORDER_NR")
                    {
                        LookUpMDL_ORDER_NR();
                    }
                    else if (this.dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_MAT_KEY")
                    {
                        LookUpMDL_MAT_KEY();
                    }
                }
                // prikaz obrazca z kartico
                if (this.dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
                {
                    // Opens the stock card for the clicked line's material key and description,
                    // together with the header's MD_DATE text. The totals are recalculated after
                    // it closes, even when no current cell was set.
                    if (this.dgvMATERIALDOCLINE.CurrentCell != null)
                    {
                        FormMatStockCard f = new FormMatStockCard(this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString(),
                             this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_DESC"].Value.ToString(), mDView["MD_DATE"].ToString());
                        f.ShowDialog();
                    }
                    CalculateTotal();
                }

                // 2022.06.10 - korekcija po prevzemu
                if (this.dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                {
                    if (VelraLin.MtConvert.StrToInt(mDView["MD_STATUS"].ToString()) == 1) // 1 - realiziran stanje 
                    {
                        if (this.dgvMATERIALDOCLINE.CurrentCell != null)
                        {

                            double old_MDL_QTY = 0;
                            double new_MDL_QTY = 0;
                            DataGridViewRow currentRow = this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex];
                            old_MDL_QTY = VelraLin.MtConvert.StrToFloatCC(currentRow.Cells["MDL_QTY"].Value.ToString());

                            string InputText = string.Empty;
                            bool value = false;

                            // The entered text is lower-cased and compared with a fixed string. A
                            // wrong entry shows a message and returns, and a dialog result other
                            // than OK also returns. Execution only continues past this point when
                            // both OK and a match occur, so sifra is always true below.
                            DialogResult result = InputBoxPassword.Show(this, LangSupp.Data.LoadString("Msg.Password", "Geslo"), LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"), ref InputText, value);

                            bool sifra = false;
                            if (result == DialogResult.OK)
                            {
                                InputText = InputText.ToLower();
                                if (InputText == "<password>")
                                {
                                    if (InputText == "<password>") { sifra = true; }
                                }
                                else
                                {
                                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.WrongPassword", "Vnešeno geslo je napačno!"));
                                    return;
                                }
                            }
                            if (result != DialogResult.OK) return;
                                                                   // obrazec v popravkom
                            FormCorrectAcceptance fCorr = new FormCorrectAcceptance(currentRow.Cells["MDL_MAT_KEY"].Value.ToString(),// material
                                                                     currentRow.Cells["MAT_KEY2"].Value.ToString(),
                                                                     currentRow.Cells["MAT_DESC"].Value.ToString(),
                                                                     VelraLin.MtConvert.StrToFloatCC(currentRow.Cells["MDL_QTY"].Value.ToString()),
                                                                     VelraLin.MtConvert.StrToFloatCC(currentRow.Cells["MDL_PRICE"].Value.ToString()),
                                                                     VelraLin.MtConvert.StrToFloatCC(currentRow.Cells["MDL_DISC1"].Value.ToString()),
                                                                     VelraLin.MtConvert.StrToInt(mDView["MD_STATUS"].ToString()), // 0 - v pripravi -> ni prevzeto - 1 prevzeto
                                                                     sifra,  // geslo pravilno
                                                                     false,
                                                                     false,
                                                                     FormCorrectAcceptance.AcceptanceDebiting.Debiting, // menjava v odjem ali prevzem
                                                                     null);
                            DialogResult dR = fCorr.ShowDialog();
                            if (dR == DialogResult.OK)
                            {
                                // The corrected quantity is written into the bound row and saved.
                                // The lines are then reloaded through the FK_MATERIALDOCLINE
                                // relation, and the binding position captured before the save is
                                // restored.
                                new_MDL_QTY = fCorr.MDL_QTY;
                                DataRowView DebitOrAcceptanceCorrectionView = (DataRowView)this.mATERIALDOCLINEBindingSource.Current;
                                int indeksR = this.mATERIALDOCLINEBindingSource.Position;
                                DebitOrAcceptanceCorrectionView["MDL_QTY"] = new_MDL_QTY;

                                this.Validate();
                                this.mATERIALDOCLINEBindingSource.EndEdit();
                                this.tableAdapterManager.UpdateAll(this.dsMaterials);
                                this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                this.mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(this.dsMaterials.MATERIALDOCLINE);
                                this.mATERIALDOCLINEBindingSource.Position = indeksR;
                                CalculateTotal();

                                // The row is fetched again after the reload, because the earlier
                                // currentRow reference may point to a row that was rebuilt.
                                currentRow = this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex];


                                // Dodaj in odstrani iz zalog
                                double stockValueOld = 0;
                                double pricestockValueOld = 0;
                                MaterialHelper.GetQtyPriceFromStock(currentRow.Cells["MDL_MAT_KEY"].Value.ToString(), ref stockValueOld, ref pricestockValueOld);
                                // The stock moves by the old quantity minus the new one, rounded
                                // to three decimals. For example, with old 10, new 7 and current
                                // stock 20, tempValue is 3 and MST_QTY becomes 23: debiting less
                                // puts material back in stock. Raising the quantity from 7 to 10
                                // lowers the stock by 3 instead.
                                double tempValue = Math.Round((old_MDL_QTY - new_MDL_QTY), 3); // če je niz pozitiven pomeni da se je zaloga zmanjšala in obratno
                                CollectionParametersSql sPar = new CollectionParametersSql();
                                sPar.Add(new ParametriSql("MST_QTY", Math.Round((stockValueOld + tempValue), 3)));
                                sPar.Add(new ParametriSql("MST_MAT_KEY", currentRow.Cells["MDL_MAT_KEY"].Value.ToString()));
                                // The stock row is updated by material key with a parameterised
                                // command. If no MATSTOCK row has that key, no row changes.
                                SqlFunc.ExecuteCmdSql(" UPDATE MATSTOCK SET MST_QTY = @MST_QTY " +
                                                                   " WHERE MST_MAT_KEY = @MST_MAT_KEY"
                                                                   , sPar); // CollectionParametersSql

                                if (sifra == true)
                                {
                                    DataRowView R = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                                    // The stock recalculation runs on the current line and reports
                                    // when it has finished. Because sifra is always true here, it
                                    // runs after every confirmed correction.
                                    CalculateStock.Calcuate(R);
                                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CalculateStockEnd", "Preračun zalog končan!"));
                                }

                                //osvežimo stran
                                this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                // The lines are reloaded once more after the stock change so the
                                // grid shows the new quantities and totals, and the same position
                                // is kept.
                                this.mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(this.dsMaterials.MATERIALDOCLINE);
                                this.mATERIALDOCLINEBindingSource.Position = indeksR;
                                CalculateTotal();
                            }




                        }

                    }
                }

            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Opens the material lookup for the current line and copies the chosen material's key,
        /// description, unit, second key, stock and price into the row. A blank key or a dialog
        /// result other than OK leaves the row unchanged.
        /// </summary>
        private void LookUpMDL_MAT_KEY()
        {
            try
            {

                int rowCur = this.dgvMATERIALDOCLINE.CurrentCell.RowIndex;

                DataGridViewRow currentRow = this.dgvMATERIALDOCLINE.Rows[rowCur];

                // The cell's current value is placed in CellValue2.Value2 before the lookup form
                // opens. Convert.ToString turns a null cell value into an empty string.
                CellValue2.Value2 = Convert.ToString(currentRow.Cells["MDL_MAT_KEY"].Value);
                using (FormLookup sForm = new FormLookup(LookupTypes.LookupMaterials))
                {
                    sForm.FilterLookUpMaterial = true;
                    // The lookup is filtered to materials and receives the document date from the
                    // box as text.
                    sForm.DebitingDate = this.textMD_DATE.Text;

                    if (sForm.ShowDialog() == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(sForm.KeyValue))
                        {
                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MDL_MAT_KEY"].Value = sForm.KeyValue;
                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MAT_DESC"].Value = sForm.Description;
                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MDL_MAT_O_UN"].Value = sForm.MatOUn;
                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MAT_KEY2"].Value = sForm.KeyValue2;
                            double value = 0;
                            double priceValue = 0;
                            // When the helper reports that the material has no stock entry,
                            // MST_QTY shows the text N/A. The price is written in both cases, so
                            // with no stock entry it gets whatever value the helper leaves in
                            // priceValue, which starts at 0.
                            bool vsebuje = MaterialHelper.GetQtyPriceFromStock(sForm.KeyValue, ref value, ref priceValue);
                            if (!vsebuje)
                            {
                                this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MST_QTY"].Value = "N/A";
                            }
                            else
                            {
                                this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MST_QTY"].Value = value;
                            }

                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MDL_PRICE"].Value = priceValue;

                            // The line's MDL_IDX is read before the edit is committed, so the same
                            // line can be found again afterwards by this value rather than by row
                            // index.
                            int pm = VelraLin.MtConvert.StrToInt(this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MDL_IDX"].Value.ToString());

                            // The edit is committed on the grid and then on its CurrencyManager,
                            // so the values set above reach the bound data row before the totals
                            // and stock are recalculated.
                            this.dgvMATERIALDOCLINE.CurrentRow.DataGridView.EndEdit();
                            this.dgvMATERIALDOCLINE.EndEdit();
                            CurrencyManager currencyManager1 = (CurrencyManager)this.dgvMATERIALDOCLINE.BindingContext[this.dgvMATERIALDOCLINE.DataSource, this.dgvMATERIALDOCLINE.DataMember];
                            currencyManager1.EndCurrentEdit();

                            this.dgvMATERIALDOCLINE.CurrentCell = this.dgvMATERIALDOCLINE["MDL_QTY", rowCur];

                            int indeks = 0;
                            // The index counts every grid row, including those with a null
                            // MDL_IDX, so it matches the grid row index and the binding position.
                            // Rows before the match are deselected, and the loop stops at the
                            // first row whose MDL_IDX equals the saved value.
                            foreach (DataGridViewRow r in this.dgvMATERIALDOCLINE.Rows)
                            {
                                if (r.Cells["MDL_IDX"].Value != null)
                                {
                                    if (VelraLin.MtConvert.StrToInt(r.Cells["MDL_IDX"].Value.ToString()) == pm)
                                    {
                                        this.dgvMATERIALDOCLINE.Rows[indeks].Selected = true;
                                        this.mATERIALDOCLINEBindingSource.Position = indeks;
                                        break;
                                    }
                                    else
                                    {
                                        this.dgvMATERIALDOCLINE.Rows[indeks].Selected = false;
                                    }
                                }

                                ++indeks;
                            }
                            // Turns on the line dirty flag so the next SaveData writes the
                            // looked-up values, then recalculates the totals and the debited
                            // stock.
                            this.btnSaveLine.Enabled = true;
                            CalculateTotal();
                            CalculateStockDebiting();
                        }
                    }
                }


            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Delete removes a line through DeleteMaterialDocLine. BtnExecuteDisable attaches this
        /// handler only when there is no current header or its status is 0.
        /// </summary>
        private void dgvMATERIALDOCLINE_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.DeleteMaterialDocLine();
                }
            }
            catch (SystemException x)
            {
                MessageBoxes.ShowErrorException(x);
            }

        }

        /// <summary>
        /// Opens the order lookup for the current line and writes only the chosen order number. The
        /// same edit commit as in the material lookup follows, and the line is marked as changed.
        /// </summary>
        private void LookUpMDL_ORDER_NR()
        {
            try
            {
                int rowCur = this.dgvMATERIALDOCLINE.CurrentCell.RowIndex;

                DataGridViewRow currentRow = this.dgvMATERIALDOCLINE.Rows[rowCur];

                CellValue2.Value2 = Convert.ToString(currentRow.Cells["MDL_ORDER_NR"].Value);
                using (FormLookup f = new FormLookup(LookupTypes.LookupOrders))
                {
                    // The lookup only lists orders that have an order number and no OR_DATE_END_OR
                    // value.
                    f.Filter = "OR_ORDER_NR IS NOT NULL AND OR_DATE_END_OR IS NULL";

                    if (f.ShowDialog() == DialogResult.OK)
                    {

                        // An empty order number from the dialog leaves the cell unchanged, even
                        // after OK.
                        if (!String.IsNullOrEmpty(f.OrOrderNr))
                        {
                            this.dgvMATERIALDOCLINE.Rows[rowCur].Cells["MDL_ORDER_NR"].Value = f.OrOrderNr;
                            this.dgvMATERIALDOCLINE.CurrentRow.DataGridView.EndEdit();
                            this.dgvMATERIALDOCLINE.EndEdit();
                            CurrencyManager currencyManager1 = (CurrencyManager)this.dgvMATERIALDOCLINE.BindingContext[this.dgvMATERIALDOCLINE.DataSource, this.dgvMATERIALDOCLINE.DataMember];
                            currencyManager1.EndCurrentEdit();
                            this.btnSaveLine.Enabled = true;
                            CalculateTotal();
                        }
                    }
                }
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }
        }
    }
}
