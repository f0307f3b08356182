/*
 * Handles the editing events for the detail parts of the element form: the CNC command grid, the
 * extra-material grid, the activity grid, five cascading element-type combo boxes, two picture
 * fields, and the colour, group, layer and line-width buttons. Edits go either into the current
 * DataRowView of eLEMENTSBindingSource or into the ELEMCNC, ELEMEXTRAMAT and ELEMACT tables of
 * dataSet1. btnSave and btnSaveElemAct are enabled when something changes and disabled after a
 * write. Each grid writes to the database after Validate and EndEdit, so that pending cell edits
 * reach the DataSet before its adapter runs. Many handlers catch SystemException and report it
 * through MessageBoxes.ShowErrorException.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using MelbeMex.DataSet1TableAdapters;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormElements : Form
    {
        /// <summary>
        /// The grid reuses one text-box editing control across cells, so this handler runs again
        /// for every edit. Removing the PreviewKeyDown handler before adding it keeps exactly one
        /// subscription. Without the removal, each edit would add another handler and every key
        /// would be handled several times.
        /// </summary>
        void dgvELEMCNC_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvELEMCNC_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvELEMCNC_PreviewKeyDown);
            }
        }

        /// <summary>
        /// Returns quietly when the binding source has no current row, for example when the grid is
        /// empty. Otherwise the confirmation and the delete are left to DeleteElemCnc.
        /// </summary>
        private void btnDeleteELEMCNC_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)eLEMCNCBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                DeleteElemCnc(dataRowView);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Having a handler for DataError, even an empty one, stops the grid from showing its
        /// default error dialog when a cell value cannot be converted or committed.
        /// </summary>
        private void dgvELEMCNC_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvELEMCNC_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)eLEMCNCBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                // Both conditions test KeyCode for Delete, so the delete starts on Delete whether
                // or not Control is held.
                if (e.KeyCode == Keys.Delete && e.Control || e.KeyCode == Keys.Delete)
                {
                    DeleteElemCnc(dataRowView);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Asks for confirmation and then removes rows from the grid. The dialog shows the CNC
        /// label text with its colons stripped and the current row's EC_COMMAND. Only on Yes are
        /// rows removed and ELEMCNC written back through its table adapter.
        /// </summary>
        private void DeleteElemCnc(DataRowView current)
        {
            try
            {
                DialogResult dialogResult = MessageBoxes.ShowDelete(null, lblCncNastavitve.Text.Replace(":", ""), current["EC_COMMAND"].ToString());
                if (dialogResult == DialogResult.Yes)
                {
                    // Every selected row is removed, not only the current row named in the dialog.
                    // SelectedRows returns a fresh collection, so removing rows does not disturb
                    // the loop.
                    foreach (DataGridViewRow rw in dgvELEMCNC.SelectedRows)
                    {
                        dgvELEMCNC.Rows.RemoveAt(rw.Index);
                    }
                    // Validate commits any value still in an editing control. EndEdit then pushes
                    // the binding source's pending edit into the DataTable, so that Update sends
                    // the deletions as well as any half-finished edits.
                    Validate();
                    eLEMCNCBindingSource.EndEdit();
                    eLEMCNCTableAdapter.Update(dataSet1.ELEMCNC);
                }
                // The save button is disabled whether the user confirmed or cancelled the delete.
                btnSave.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// CancelEdit rolls back only the uncommitted edit of the current item in each of the three
        /// binding sources. Rows already ended, or already written by an adapter, are not restored.
        /// </summary>
        private void btnCloseUnits_Click(object sender, EventArgs e)
        {
            btnSave.Enabled = false;
            eLEMEXTRAMATBindingSource.CancelEdit();
            eLEMCNCBindingSource.CancelEdit();
            eLEMENTSBindingSource.CancelEdit();
        }

        /// <summary>
        /// SaveData fills isValid through its out parameter. The form closes only on the path where
        /// isValid comes back false.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool isValid;
                SaveData(true, out isValid);
                if (!isValid)
                {
                    // In dialog mode the element key is stored in SelectedElKey and DialogResult
                    // is set before Close, so the caller can read both after ShowDialog returns.
                    if (ShowDialogElement)
                    {
                        SelectedElKey = textEL_KEY.Text;
                        DialogResult = DialogResult.OK;
                    }
                    Close();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The five type levels cascade: Delete on a level clears that level and every level after
        /// it, both in the combo text and as DBNull in the row. Delete on level 1 therefore empties
        /// EL_ART1 through EL_ART5. The change is only in memory, so btnSave is enabled to allow it
        /// to be written.
        /// </summary>
        void cmbEL_ART1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                cmbEL_ART1.Text = null;
                dataRowView["EL_ART1"] = DBNull.Value;
                cmbEL_ART2.Text = null;
                dataRowView["EL_ART2"] = DBNull.Value;
                cmbEL_ART3.Text = null;
                dataRowView["EL_ART3"] = DBNull.Value;
                cmbEL_ART4.Text = null;
                dataRowView["EL_ART4"] = DBNull.Value;
                cmbEL_ART5.Text = null;
                dataRowView["EL_ART5"] = DBNull.Value;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Clears level 2 and the deeper levels 3 to 5, leaving EL_ART1 as it is.
        /// </summary>
        private void cmbEL_ART2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                cmbEL_ART2.Text = null;
                dataRowView["EL_ART2"] = DBNull.Value;
                cmbEL_ART3.Text = null;
                dataRowView["EL_ART3"] = DBNull.Value;
                cmbEL_ART4.Text = null;
                dataRowView["EL_ART4"] = DBNull.Value;
                cmbEL_ART5.Text = null;
                dataRowView["EL_ART5"] = DBNull.Value;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Clears levels 3 to 5; levels 1 and 2 are kept.
        /// </summary>
        private void cmbEL_ART3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                cmbEL_ART3.Text = null;
                dataRowView["EL_ART3"] = DBNull.Value;
                cmbEL_ART4.Text = null;
                dataRowView["EL_ART4"] = DBNull.Value;
                cmbEL_ART5.Text = null;
                dataRowView["EL_ART5"] = DBNull.Value;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Clears levels 4 and 5; levels 1 to 3 are kept.
        /// </summary>
        private void cmbEL_ART4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                cmbEL_ART4.Text = null;
                dataRowView["EL_ART4"] = DBNull.Value;
                cmbEL_ART5.Text = null;
                dataRowView["EL_ART5"] = DBNull.Value;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Level 5 is the last level, so only EL_ART5 in the row is reset; this handler does not
        /// touch the combo text.
        /// </summary>
        void cmbEL_ART5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                dataRowView["EL_ART5"] = DBNull.Value;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// A right click on any of the type combos opens the element-type editor over the ELEMART
        /// table. The values selected in all five combos are passed to it as integers. A combo with
        /// no selection leaves its Art property at its default.
        /// </summary>
        private void cmbEL_ART_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MaterialElementType matOrEle = new MaterialElementType();
                if (cmbEL_ART1.SelectedValue != null)
                {
                    matOrEle.Art1 = MtConvert.StrToInt(cmbEL_ART1.SelectedValue.ToString());
                }
                if (cmbEL_ART2.SelectedValue != null)
                {
                    matOrEle.Art2 = MtConvert.StrToInt(cmbEL_ART2.SelectedValue.ToString());
                }
                if (cmbEL_ART3.SelectedValue != null)
                {
                    matOrEle.Art3 = MtConvert.StrToInt(cmbEL_ART3.SelectedValue.ToString());
                }
                if (cmbEL_ART4.SelectedValue != null)
                {
                    matOrEle.Art4 = MtConvert.StrToInt(cmbEL_ART4.SelectedValue.ToString());
                }
                if (cmbEL_ART5.SelectedValue != null)
                {
                    matOrEle.Art5 = MtConvert.StrToInt(cmbEL_ART5.SelectedValue.ToString());
                }
                // The clicked combo's level is taken from the digits in its control name. For
                // example, "cmbEL_ART3" keeps only "3", which StrToInt turns into Sender = 3.
                matOrEle.Sender = MtConvert.StrToInt(string.Join("", ((ComboBox)sender).Name.ToCharArray().Where(Char.IsDigit).ToArray()));
                using (FormMatElemArt formMatElemArt = new FormMatElemArt())
                {
                    // These strings tell the shared editor form which table and which EA_ columns
                    // to use for the id, parent id, description and index.
                    formMatElemArt.ID = "EA_ID";
                    formMatElemArt.PAR_ID = "EA_PAR_ID";
                    formMatElemArt.DESC = "EA_DESC";
                    formMatElemArt.IDX = "EA_IDX";
                    formMatElemArt.Table = "ELEMART";
                    formMatElemArt.CaptionForm = LangSupp.Data.LoadString("ElementsMenu.ElementsArt", "Vrste elementov");
                    formMatElemArt.TypeEleMat = TypeEleMat.Elements;
                    formMatElemArt.MaterialElementType = matOrEle;
                    // The dialog is modal and is disposed by the using block. Nothing is read back
                    // from it here.
                    formMatElemArt.ShowDialog();
                }
            }
        }

        private void TextEL_MAC_Click(object sender, EventArgs e)
        {
            MaterialsHelper.GetPath(textEL_MAC, btnSave);
        }

        /// <summary>
        /// The chosen path is previewed only if it exists on disk. Both picture fields share the
        /// single pictureBoxElPicFile preview.
        /// </summary>
        private void textEL_PIC_FILE_Click(object sender, EventArgs e)
        {
            string picFile = MaterialsHelper.GetPicPath(textEL_PIC_FILE, btnSave);
            if (System.IO.File.Exists(picFile))
            {
                pictureBoxElPicFile.Load(picFile);
            }
        }

        /// <summary>
        /// Same as the first picture field, for textEL_PIC_FILE2, and it shows the result in the
        /// same shared preview box.
        /// </summary>
        private void textEL_PIC_FILE2_Click(object sender, EventArgs e)
        {
            string picFile = MaterialsHelper.GetPicPath(textEL_PIC_FILE2, btnSave);
            if (System.IO.File.Exists(picFile))
            {
                pictureBoxElPicFile.Load(picFile);
            }
        }
        /// <summary>
        /// Records which picture field last received focus. It is set by textEL_PIC_FILE_GotFocus
        /// from the sender's name.
        /// </summary>
        private SelectElPicFile selectElPicFile;
        /// <summary>
        /// Shared focus handler for both picture text boxes. The preview is cleared first, so a
        /// field without a file does not keep showing the other field's picture.
        /// </summary>
        void textEL_PIC_FILE_GotFocus(object sender, System.EventArgs e)
        {
            string picFile = string.Empty;
            pictureBoxElPicFile.Image = null;
            if (((TextBoxButton)sender).Name == "textEL_PIC_FILE")
            {
                selectElPicFile = SelectElPicFile.Pic1;
            }
            else if (((TextBoxButton)sender).Name == "textEL_PIC_FILE2")
            {
                selectElPicFile = SelectElPicFile.Pic2;
            }
            if (!string.IsNullOrEmpty(((TextBoxButton)sender).Text))
            {
                // The text box holds a name relative to Global.Params.PicPath. An empty field
                // leaves picFile empty, which File.Exists rejects, so nothing is loaded.
                picFile = System.IO.Path.Combine(Global.Params.PicPath, ((TextBoxButton)sender).Text);
            }
            if (System.IO.File.Exists(picFile))
            {
                pictureBoxElPicFile.Load(picFile);
            }
        }
        /// <summary>
        /// Clicking the empty area of the grid, below or beside the rows, saves it. UpdateAll
        /// writes every changed table in dataSet1, not just ELEMEXTRAMAT. AcceptChanges is then
        /// called on ELEMEXTRAMAT alone.
        /// </summary>
        private void dgvELEMEXTRAMAT_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hi = dgvELEMEXTRAMAT.HitTest(e.X, e.Y);
                if (hi.Type == DataGridViewHitTestType.None)
                {
                    Validate();
                    eLEMEXTRAMATBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);
                    dataSet1.ELEMEXTRAMAT.AcceptChanges();
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Cells in the EEM_BUILTIN column whose value reads "1" are drawn in bold red, and they
        /// stay red when selected. RowIndex &gt;= 0 excludes the column header, which is painted
        /// with row index -1.
        /// </summary>
        private void dgvELEMEXTRAMAT_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (dgvELEMEXTRAMAT.Columns["EEM_BUILTIN"].Index == e.ColumnIndex && e.RowIndex >= 0)
                {
                    if (dgvELEMEXTRAMAT["EEM_BUILTIN", e.RowIndex].Value != null)
                    {
                        if ((dgvELEMEXTRAMAT["EEM_BUILTIN", e.RowIndex].Value.ToString() == "1"))
                        {
                            e.CellStyle.ForeColor = Color.Red;
                            e.CellStyle.SelectionForeColor = Color.Red;
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same empty-area save as the extra-material grid, applied to the CNC grid. UpdateAll
        /// again writes all changed tables, while only ELEMCNC has AcceptChanges called afterwards.
        /// </summary>
        private void dgvELEMCNC_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hi = dgvELEMCNC.HitTest(e.X, e.Y);
                if (hi.Type == DataGridViewHitTestType.None)
                {
                    Validate();
                    eLEMCNCBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);
                    dataSet1.ELEMCNC.AcceptChanges();
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs once the form is first displayed: it focuses the lookup grid, fills the other
        /// grids, and translates the custom field captions of this form and of the lookup grid.
        /// </summary>
        private void FormElements_Shown(object sender, EventArgs e)
        {
            ucLookup1.dataGridView1.Focus();
            LoadOtherGrid();
            LanguageSupport.LangSupp.TranslateCustomFields(this, LanguageSupport.LangSupp.FormTypes.TableFieldsElements, null, ucLookup1.dataGridView1);
        }

        private void dgvELEMACT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index -1 is the row header. Only a double-click on an EAC_ACT_KEY cell opens
            // the activity lookup.
            if (e.ColumnIndex != -1)
            {
                if (dgvELEMACT.Columns[e.ColumnIndex].DataPropertyName == "EAC_ACT_KEY")
                {
                    LookUpActivities(e);
                }
            }
        }

        /// <summary>
        /// The empty handler suppresses the grid's default error dialog for the activity grid.
        /// </summary>
        private void dgvELEMACT_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Re-subscribes the activity grid's key preview on each edit, without stacking handlers,
        /// for the same reason as the CNC grid.
        /// </summary>
        private void dgvELEMACT_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvELEMACT_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvELEMACT_PreviewKeyDown);
            }
        }

        private void dgvELEMACT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // F9 opens the lookup only when the current cell is in the EAC_ACT_KEY column. The
                // event args are built from the current cell address, so LookUpActivities sees the
                // same column and row as a double-click would.
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvELEMACT.Columns[dgvELEMACT.CurrentCellAddress.X].DataPropertyName == "EAC_ACT_KEY")
                    {
                        DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(dgvELEMACT.CurrentCellAddress.X, dgvELEMACT.CurrentCellAddress.Y);
                        LookUpActivities(args);
                    }
                }
                // Any Control combination except Ctrl+C, and except the Control key on its own,
                // enables the save button. For example, Ctrl+V enables it and Ctrl+C does not.
                // Plain typing does not enable it from here.
                if (e.KeyCode != Keys.F9)
                {
                    if (e.KeyCode != Keys.ControlKey)
                    {
                        if (e.Control && e.KeyCode != Keys.C)
                        {
                            btnSaveElemAct.Enabled = true;
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Passes the element key and the current activity key to FormLookup through the static
        /// Key.sKey and CellValue2.Value2. Key.sKey is cleared in finally, so a later lookup never
        /// sees a stale element key, even after an error.
        /// </summary>
        private void LookUpActivities(DataGridViewCellEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(textEL_KEY.Text.Trim()))
                {
                    Key.sKey = textEL_KEY.Text.Trim();
                }
                DataGridViewRow row = dgvELEMACT.Rows[dgvELEMACT.CurrentCell.RowIndex];
                CellValue2.Value2 = Convert.ToString(row.Cells["EAC_ACT_KEY"].Value);
                using (FormLookup formLookupA = new FormLookup(LookupTypes.LookupActivities))
                {
                    if (formLookupA.ShowDialog() == DialogResult.OK)
                    {
                        // The key and description are written, then CellEndEditMatAct reloads
                        // ACT_DESC from the ACTIVITIES table. Both values are then written again,
                        // so the row ends up with the dialog's key and description.
                        row.Cells["EAC_ACT_KEY"].Value = formLookupA.KeyValue;
                        row.Cells["ACT_DESC"].Value = formLookupA.Description;
                        CellEndEditMatAct(e);
                        row.Cells["EAC_ACT_KEY"].Value = formLookupA.KeyValue;
                        row.Cells["ACT_DESC"].Value = formLookupA.Description;
                        dgvELEMACT.CurrentRow.DataGridView.EndEdit();
                        dgvELEMACT.EndEdit();
                        // The grid's CurrencyManager commits the current row into the bound
                        // DataTable. Without this, the lookup values would stay only in the grid
                        // cells.
                        CurrencyManager cm = (CurrencyManager)dgvELEMACT.BindingContext[dgvELEMACT.DataSource, dgvELEMACT.DataMember];
                        cm.EndCurrentEdit();
                        // Moves the current cell to EAC_DIFF_FAC in the same row. Marking it dirty
                        // and ending the edit there leaves the row committed, with the focus on
                        // the next field to fill in.
                        dgvELEMACT.CurrentCell = dgvELEMACT["EAC_DIFF_FAC", dgvELEMACT.CurrentCell.RowIndex];
                        dgvELEMACT.NotifyCurrentCellDirty(true);
                        dgvELEMACT.EndEdit();
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Key.sKey = string.Empty;
            }
        }

        /// <summary>
        /// KeyCode ignores modifiers, so Delete alone or with Shift or Control all start
        /// DeleteElemAct. The handler returns first when the grid has no current row.
        /// </summary>
        void dgvELEMACT_KeyDown(object sender, KeyEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)eLEMACTBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                DeleteElemAct(dataRowView);
            }
        }

        /// <summary>
        /// Clicking outside any row or header saves the activity grid. This is the same gesture
        /// that saves the CNC and extra-material grids.
        /// </summary>
        private void dgvELEMACT_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgvELEMACT.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.None)
            {
                SaveElemAct();
            }
        }

        private void btnDeleteElemAct_Click(object sender, EventArgs e)
        {
            DataRowView dataRowView = (DataRowView)eLEMACTBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            DeleteElemAct(dataRowView);
        }

        private void btnSaveElemAct_Click(object sender, EventArgs e)
        {
            SaveElemAct();
        }

        /// <summary>
        /// Unlike the CNC delete, RemoveCurrent removes only the current row, after confirmation
        /// with the tab's caption and its EAC_ACT_KEY. The save button is disabled whether or not
        /// the user confirmed.
        /// </summary>
        private void DeleteElemAct(DataRowView current)
        {
            try
            {
                DialogResult dialogResult = MessageBoxes.ShowDelete(null, this.tabPageActivities.Text, current["EAC_ACT_KEY"].ToString());
                if (dialogResult == DialogResult.Yes)
                {
                    eLEMACTBindingSource.RemoveCurrent();
                    Validate();
                    eLEMACTBindingSource.EndEdit();
                    eLEMACTTableAdapter.Update(dataSet1.ELEMACT);
                }
                btnSaveElemAct.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Writes only ELEMACT and then accepts its changes. If Update throws, the disable step is
        /// skipped, so the button stays enabled for another try.
        /// </summary>
        private void SaveElemAct()
        {
            try
            {
                Validate();
                eLEMACTBindingSource.EndEdit();
                eLEMACTTableAdapter.Update(dataSet1.ELEMACT);
                dataSet1.ELEMACT.AcceptChanges();
                btnSaveElemAct.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        
        /// <summary>
        /// Runs after any cell edit in the activity grid. CellEndEditMatAct returns without action
        /// for columns other than EAC_ACT_KEY.
        /// </summary>
        private void dgvELEMACT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CellEndEditMatAct(e);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// When an EAC_ACT_KEY cell holds a value, a new Firebird connection reads ACT_DESC for
        /// that key through a parameter and writes it into the row's ACT_DESC cell. Only the first
        /// matching row is used. For a key not found in ACTIVITIES, act_desc stays empty and the
        /// old description is overwritten with "".
        /// </summary>
        private void CellEndEditMatAct(DataGridViewCellEventArgs e)
        {
            if (dgvELEMACT.Columns[e.ColumnIndex].DataPropertyName == "EAC_ACT_KEY" && dgvELEMACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                using (FbConnection cnMat = new FbConnection(Global.DB.ConnectionString))
                {
                    string act_key = dgvELEMACT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    string act_desc = string.Empty;

                    cnMat.Open();
                    using (FbCommand cmdMat = new FbCommand(" SELECT ACT_DESC FROM ACTIVITIES WHERE ACT_KEY = @ACT_KEY", cnMat))
                    {
                        cmdMat.Parameters.AddWithValue("@ACT_KEY", act_key);
                        using (FbDataReader dtrMat = cmdMat.ExecuteReader())
                        {
                            if (dtrMat.Read())
                            {
                                act_desc = dtrMat["ACT_DESC"].ToString();
                            }
                            dtrMat.Close();
                        }
                    }
                    cnMat.Dispose();
                    dgvELEMACT.Rows[e.RowIndex].Cells["ACT_DESC"].Value = act_desc;
                }
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Painting is delegated to MaterialsHelper, which receives the textEL_MAC box.
            MaterialsHelper.pictureBoxPaint(sender, e, textEL_MAC);
        }

        private void textEL_MAC_TextChanged(object sender, EventArgs e)
        {
            // Invalidate forces the picture box to repaint whenever the path text changes, so the
            // paint handler runs with the new text.
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Runs whenever the current element changes. FillAdditionData is called before the null
        /// check, so it also runs when the list is empty.
        /// </summary>
        public void eLEMENTSBindingSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                FillAdditionData();
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                // EL_COLOUR is handled by its text. Empty text and "-" give the plain control
                // colour. "0" gives the control colour with a "###" label. Any other text is taken
                // as an ARGB integer: if StrToInt returns -65536, FromArgb gives opaque red
                // (0xFFFF0000).
                if (!string.IsNullOrEmpty(dataRowView["EL_COLOUR"].ToString()))
                {
                    Label lblCOL = CreateLblCOL();
                    if (dataRowView["EL_COLOUR"].ToString() != "0" && dataRowView["EL_COLOUR"].ToString() != "-")
                    {
                        panelEL_COLOR.Controls.Clear();
                        panelEL_COLOR.BackColor = Color.FromArgb(MtConvert.StrToInt(dataRowView["EL_COLOUR"].ToString()));
                    }
                    else if (dataRowView["EL_COLOUR"].ToString() == "0")
                    {
                        panelEL_COLOR.Controls.Clear();
                        panelEL_COLOR.BackColor = SystemColors.Control;
                        lblCOL.BackColor = SystemColors.Control;
                        lblCOL.Text = "###";
                        lblCOL.ForeColor = Color.Black;
                        panelEL_COLOR.Controls.Add(lblCOL);
                    }
                    else
                    {
                        panelEL_COLOR.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    panelEL_COLOR.BackColor = SystemColors.Control;
                }
                // The numeric group, layer and width are shown as text with the prefixes G, L and
                // W. Convert.ToUInt32 throws on empty, non-numeric or negative text, such as a
                // DBNull column. That is caught below and reported, and the texture step is
                // skipped.
                btnEL_GROUP.Text = Megacad.AttributeToString(Convert.ToUInt32(dataRowView["EL_GROUP"].ToString()), "G");
                btnEL_LAYER.Text = Megacad.AttributeToString(Convert.ToUInt32(dataRowView["EL_LAYER"].ToString()), "L");
                btnEL_LIN_WID.Text = Megacad.AttributeToString(Convert.ToUInt32(dataRowView["EL_LIN_WID"].ToString()), "W");
                SetPictureElTexture(dataRowView["EL_TEXTURE"].ToString());
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Builds a label that fills the whole colour panel to show the "###" no-colour marker. Its
        /// click is wired to panelEL_COLOR_MouseClick, so the colour dialog still opens when the
        /// label covers the panel.
        /// </summary>
        private Label CreateLblCOL()
        {
            Label lblCOL = new Label();
            lblCOL.Location = new Point(0, 0);
            lblCOL.Margin = new Padding(3, 2, 3, 2);
            lblCOL.Size = new Size(panelEL_COLOR.Width, panelEL_COLOR.Height);
            lblCOL.Cursor = Cursors.Hand;
            lblCOL.BorderStyle = BorderStyle.None;
            lblCOL.MouseClick += new MouseEventHandler(panelEL_COLOR_MouseClick);
            lblCOL.TextAlign = ContentAlignment.MiddleCenter;
            return lblCOL;
        }

        /// <summary>
        /// Inside the CAD host, its colour dialog is seeded with the stored colour. An InvalidColor
        /// result is saved as 0 and shown as "###", matching the "0" case in PositionChanged.
        /// Outside the host, the standard ColorDialog is used, and Cancel leaves the row unchanged.
        /// </summary>
        private void panelEL_COLOR_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                if (Global.Params.InMegaCAD)
                {
                    Color colIn = Color.FromArgb(MtConvert.StrToInt(dataRowView["EL_COLOUR"].ToString()));
                    colIn = Megacad.Call.DoColourDlg(colIn);
                    Label lblCOL = CreateLblCOL();
                    if (colIn == Megacad.Call.InvalidColor())
                    {
                        panelEL_COLOR.Controls.Clear();
                        panelEL_COLOR.BackColor = SystemColors.Control;
                        lblCOL.BackColor = SystemColors.Control;
                        lblCOL.Text = "###";
                        lblCOL.ForeColor = Color.Black;
                        panelEL_COLOR.Controls.Add(lblCOL);
                        dataRowView["EL_COLOUR"] = 0;
                    }
                    else
                    {
                        panelEL_COLOR.Controls.Clear();
                        panelEL_COLOR.BackColor = colIn;
                        dataRowView["EL_COLOUR"] = colIn.ToArgb();
                    }
                }
                else
                {
                    DialogResult colR = colorDialog1.ShowDialog();
                    if (colR == DialogResult.OK)
                    {
                        dataRowView["EL_COLOUR"] = colorDialog1.Color.ToArgb();
                        panelEL_COLOR.BackColor = Color.FromArgb(MtConvert.StrToInt(dataRowView["EL_COLOUR"].ToString()));
                    }
                }
                // Reached after both branches, so save is enabled even when a dialog was
                // cancelled.
                btnSave.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Available only inside the CAD host. The current group is parsed back from the button
        /// text rather than read from the row. If the dialog returns the same value, the method
        /// returns without marking the form changed.
        /// </summary>
        private void btnEL_GROUP_Click(object sender, EventArgs e)
        {
            if (!Global.Params.InMegaCAD)
            {
                return;
            }
            DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            uint gr = Megacad.ParseAttribute(btnEL_GROUP.Text);
            uint ur = Megacad.Call.DoGroupDlg(gr);
            if (ur == gr)
            {
                return;
            }
            dataRowView["EL_GROUP"] = ur;
            btnEL_GROUP.Text = Megacad.AttributeToString(ur, "G");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same pattern as the group button, applied to EL_LAYER with the "L" prefix.
        /// </summary>
        private void btnEL_LAYER_Click(object sender, EventArgs e)
        {
            if (!Global.Params.InMegaCAD)
            {
                return;
            }
            DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            uint lr = Megacad.ParseAttribute(btnEL_LAYER.Text);
            uint ur = Megacad.Call.DoLayerDlg(lr);
            if (ur == lr)
            {
                return;
            }
            dataRowView["EL_LAYER"] = ur;
            btnEL_LAYER.Text = AlsaZo.Megacad.AttributeToString(ur, "L");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same pattern again, applied to EL_LIN_WID with the "W" prefix.
        /// </summary>
        private void btnEL_LIN_WID_Click(object sender, EventArgs e)
        {
            if (!Global.Params.InMegaCAD)
            {
                return;
            }
            DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            uint ww = AlsaZo.Megacad.ParseAttribute(btnEL_LIN_WID.Text);
            uint wid = Megacad.Call.DoWidthDlg(ww);
            if (ww == wid)
            {
                return;
            }
            dataRowView["EL_LIN_WID"] = wid;
            btnEL_LIN_WID.Text = Megacad.AttributeToString(wid, "W");
            btnSave.Enabled = true;
        }

        private void btnCopyELACT_Click(object sender, EventArgs e)
        {
            Copy(dgvELEMACT);
        }

        /// <summary>
        /// Puts tab-separated text on the clipboard. The first line holds the DataPropertyName of
        /// each visible column in display order, followed by one line per selected row. All rows
        /// are selected except the last one.
        /// </summary>
        private void Copy(VellavikGridView dgv)
        {
            try
            {
                Clipboard.Clear();
                dgv.SelectAll();
                if (dgv.RowCount > 0)
                {
                    DataGridViewRow last = dgv.Rows[dgv.RowCount - 1];
                    last.Selected = false;
                }
                string csvs = string.Empty;
                DataGridViewColumn numField = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                do
                {
                    csvs += numField.DataPropertyName + "\t";
                    numField = dgv.Columns.GetNextColumn(numField, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }
                while (numField != null);
                // Removes the trailing tab added after the last header name.
                csvs = csvs.Substring(0, csvs.Length - 1);
                csvs += Environment.NewLine;
                foreach (DataGridViewRow gridRow in dgv.Rows)
                {
                    numField = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (gridRow.Selected)
                    {
                        do
                        {
                            // A null cell adds nothing between the tabs, while an empty string is
                            // written as "EmptyField". For example, key "A1", an empty note and a
                            // null factor give "A1\tEmptyField\t\t", which the trim below shortens
                            // to "A1\tEmptyField\t".
                            if (gridRow.Cells[numField.Index].Value != null)
                            {
                                if (string.IsNullOrEmpty(gridRow.Cells[numField.Index].Value.ToString()))
                                {
                                    csvs += "EmptyField";
                                }
                                else
                                {
                                    csvs += gridRow.Cells[numField.Index].Value;
                                }
                            }
                            csvs += "\t";
                            numField = dgv.Columns.GetNextColumn(numField, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                        }
                        while (numField != null);
                        csvs = csvs.Substring(0, csvs.Length - 1);
                        csvs += Environment.NewLine;
                    }
                }
                Clipboard.SetText(csvs);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnPasteELACT_Click(object sender, EventArgs e)
        {
            PasteELACT();
        }
    }
}
