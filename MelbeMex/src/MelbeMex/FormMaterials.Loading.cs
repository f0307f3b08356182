/*
 * Handles the materials form's closing prompt, its keyboard shortcuts, file drag-and-drop, and the
 * loading and filtering of material records. Material rows are read from the Firebird MATERIALS
 * table into dataSet1 and shown through mATERIALSBindingSource. The LoadMaterials overloads
 * rebuild that binding source's Filter from the level columns MAT_ART1 to MAT_ART5, description
 * searches and a manufacturer key. Three detail lists (lock holes, hinge entries, interior holes)
 * can be reordered with Shift+Up/Down: key-down moves the item in its bound list and saves it for
 * the current MAT_KEY, and key-up re-selects the current row. btnSave.Enabled works as the shared
 * unsaved-changes flag, which several handlers here set and the closing handler reads.
 */
#region Using Directives

using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CultureInfo = System.Globalization.CultureInfo;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

#endregion

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {
        #region Form closing

        /// <summary>
        /// Runs when the form closes. If there are unsaved edits, the user is asked Yes/No/Cancel
        /// first. The check relies on btnSave being enabled: the handlers below enable it whenever
        /// a record changes. skipClosePrompt set to true skips the prompt, so the recursive Close() below
        /// does not ask again.
        /// </summary>
        private void FormMaterials_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ----------------------------------------------------------------------------------------
            // V redovalnici je bil spremenjen zapis -->
            if (!skipClosePrompt == true && btnSave.Enabled == true)
            {
                // Yes saves and lets the close go on. No sets skipClosePrompt and closes. Cancel keeps the
                // form open by setting e.Cancel. Any other result, such as the box being dismissed
                // some other way, closes without saving.
                var result = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));

                // ----------------------------------------------------
                // Shranjevanje v bazo!
                if (result == DialogResult.Yes)
                {
                    bool errSave;
                    // If SaveData reports a failure, the close is cancelled so the edits stay.
                    SaveData(false, out errSave);
                    if (errSave) e.Cancel = true;
                }
                // ----------------------------------------------------
                // Zapustimo brez shranjevanja!
                else if (result == DialogResult.No)
                {
                    // skipClosePrompt must be set before Close(), because Close() raises FormClosing again
                    // and the prompt would otherwise show a second time.
                    skipClosePrompt = true;
                    Close();
                }
                // ----------------------------------------------------
                // Vrnemo se nazaj in je Cancel ostanemo v redovalnici
                else if (result == DialogResult.Cancel)
                    e.Cancel = true;
            }
            // <-- V redovalnici je bil spremenjen zapis
            // ----------------------------------------------------------------------------------------
            if (showDialogMaterial)
            {
                // This block runs after the prompt whatever its result, including when Cancel or a
                // failed save has set e.Cancel, so the selection is published every time a close
                // is attempted in dialog mode. The key is trimmed first, so " M01 " becomes "M01".
                SelectedMatKey = textMAT_KEY.Text.Trim();
                // Setting DialogResult here lets the caller of ShowDialog read OK together with
                // SelectedMatKey, whichever way the close was started.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Key down event

        void FormMaterials_KeyDown(object sender, KeyEventArgs e)
        {
            // Each branch below checks its own key and focus condition. The F3/F4 branches and the
            // guard checks return early and end the handler. A SystemException from any branch is
            // shown in a message box instead of escaping the event.
            try
            {
                // enter kot tabulator v redovalnici! --------------------------------------------------------------------
                if (e.KeyCode == Keys.Return && tabControlMaterials.SelectedIndex != 0 && textMAT_MEMO.Focused == false)
                {
                    // The key is marked handled before TAB is sent, so the focused control does
                    // not also act on the Return. On the first tab page and in the multi-line memo
                    // box, Return keeps its normal meaning.
                    e.Handled = true;
                    SendKeys.Send("{TAB}");
                }

                // brisanje zapisa iz searcha kot enabled = true za save
                if (ucLookup1.txtFilterCode.Focused == false &&
                    ucLookup1.txtFilterCode2.Focused == false &&
                    ucLookup1.txtFilterDesc.Focused == false &&
                    ucLookup1.txtFilterDesc2.Focused == false &&
                    e.KeyCode == Keys.Delete)
                {
                    // A Delete pressed outside the four lookup filter boxes counts as an edit to
                    // the record, so save is enabled. A Delete typed into a filter box only edits
                    // the search text.
                    btnSave.Enabled = true;
                }

                // premket po zapisih
                if (e.KeyCode == Keys.F3)
                {
                    // F3 steps to the previous material and F4 to the next. Both return, so no
                    // grid-reordering branch below runs for the same key press.
                    PreviousRecord();
                    return;
                }

                if (e.KeyCode == Keys.F4)
                {
                    NextRecord();
                    return;
                }

                // Shift+Up in the lock-hole grid moves the current item one place up and saves the
                // new order at once.
                if (dgvLockHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Up)
                {
                    if (dgvLockHoles.CurrentRow == null) return;
                    var currRowIdx = dgvLockHoles.CurrentRow.Index;

                    // Row 0 has nothing above it, and the last grid row (Rows.Count - 1) is
                    // refused too. Only rows 1 to Count - 2 can move up: with 5 rows, rows 1, 2
                    // and 3 can.
                    if (currRowIdx == 0) return;
                    if (dgvLockHoles.Rows.Count - 1 == dgvLockHoles.CurrentCell.RowIndex) return;

                    var currRow = dgvLockHoles.CurrentCell.RowIndex;
                    var nextRow = currRow - 1;

                    // Reorders materialLock.Holes and saves it. LoadLock then reloads the list for
                    // the material under the binding source's current position, and the loop below
                    // restores a selection afterwards.
                    ChangeSortRowInLockGrid(currRow, nextRow);
                    var rowv = (DataRowView)mATERIALSBindingSource.Current;
                    LoadLock(rowv["MAT_KEY"].ToString());
                    dgvLockHoles.MultiSelect = false;
                    // Walks the rows to find index nextRow. That row is selected, and the current
                    // cell goes to column 3 of the row after it. Example: moving row 3 up gives
                    // nextRow 2, so row 2 is selected and the current cell lands on row 3, column
                    // 3. Rows[j + 1] exists because nextRow is at most Count - 3.
                    var j = 0;
                    foreach (DataGridViewRow row in dgvLockHoles.Rows)
                    {
                        if (j == nextRow)
                        {
                            dgvLockHoles.CurrentCell = dgvLockHoles.Rows[j + 1].Cells[3];
                            row.Selected = true;
                        }

                        j++;
                    }
                }

                // Shift+Down only reorders and saves. The moved row is re-selected later, in
                // FormMaterials_KeyUp through SetPosLockDown.
                if (dgvLockHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Down)
                {
                    if (dgvLockHoles.CurrentRow == null) return;
                    var currRowIdx = dgvLockHoles.CurrentRow.Index;

                    // The last two rows cannot move down. With RowCount 5, only rows 0, 1 and 2
                    // can move, and row 2 swaps with row 3.
                    if (currRowIdx == dgvLockHoles.RowCount - 1) return;
                    if (currRowIdx == dgvLockHoles.RowCount - 2) return;
                    var currRow = dgvLockHoles.CurrentCell.RowIndex;
                    var nextRow = currRow + 1;

                    ChangeSortRowInLockGrid(currRow, nextRow);
                }

                // prememu polozaj vrstice za kotne, sponske in prekrivne pante +++
                if (dgvHingeKpnData.Focused == true && e.Shift == true && e.KeyCode == Keys.Up)
                {
                    if (dgvHingeKpnData.CurrentRow == null) return;
                    var currRowIdx = dgvHingeKpnData.CurrentRow.Index;

                    if (currRowIdx == 0) return;
                    if (dgvHingeKpnData.Rows.Count - 1 == dgvHingeKpnData.CurrentCell.RowIndex) return;

                    var currRow = dgvHingeKpnData.CurrentCell.RowIndex;
                    var nextRow = currRow - 1;

                    // Same sequence as for the lock grid: ChangeSortRowInHingeKpnGrid reorders and
                    // saves, LoadHinge reloads for the current MAT_KEY, and the loop selects row
                    // nextRow and puts the current cell in column 3 of the row after it.
                    ChangeSortRowInHingeKpnGrid(currRow, nextRow);

                    var rowv = (DataRowView)mATERIALSBindingSource.Current;
                    LoadHinge(rowv["MAT_KEY"].ToString());
                    dgvHingeKpnData.MultiSelect = false;
                    var j = 0;

                    foreach (DataGridViewRow row in dgvHingeKpnData.Rows)
                    {
                        if (j == nextRow)
                        {
                            dgvHingeKpnData.CurrentCell = dgvHingeKpnData.Rows[j + 1].Cells[3];
                            row.Selected = true;
                        }

                        j++;
                    }
                }
                // Shift+Down for hinge entries refuses the last two rows, exactly as the lock grid
                // does. Re-selection is left to SetPosKotneSponePrekrDown on key-up.
                if (dgvHingeKpnData.Focused == true && e.Shift == true && e.KeyCode == Keys.Down)
                {
                    if (dgvHingeKpnData.CurrentRow == null) return;
                    var currRowIdx = dgvHingeKpnData.CurrentRow.Index;

                    if (currRowIdx == dgvHingeKpnData.RowCount - 1) return;
                    if (currRowIdx == dgvHingeKpnData.RowCount - 2) return;
                    var currRow = dgvHingeKpnData.CurrentCell.RowIndex;
                    var nextRow = currRow + 1;

                    ChangeSortRowInHingeKpnGrid(currRow, nextRow);
                }
                // <- prememu polozaj vrstice za kotne, sponske in prekrivne pante  +++ 

                // prememu polozaj vrstice za interior izvrtine -->
                if (dgvInteriorHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Up)
                {
                    if (dgvInteriorHoles.CurrentRow == null) return;
                    var currRowIdx = dgvInteriorHoles.CurrentRow.Index;

                    if (currRowIdx == 0) return;
                    if (dgvInteriorHoles.Rows.Count - 1 == dgvInteriorHoles.CurrentCell.RowIndex) return;

                    var currRow = dgvInteriorHoles.CurrentCell.RowIndex;
                    var nextRow = currRow - 1;

                    // Interior holes follow the same move, save, reload and re-select steps as the
                    // lock grid, using ChangeSortRowInInteriorGrid and LoadInterior.
                    ChangeSortRowInInteriorGrid(currRow, nextRow);
                    var rowv = (DataRowView)mATERIALSBindingSource.Current;
                    LoadInterior(rowv["MAT_KEY"].ToString());
                    dgvInteriorHoles.MultiSelect = false;

                    var j = 0;
                    foreach (DataGridViewRow row in dgvInteriorHoles.Rows)
                    {
                        if (j == nextRow)
                        {
                            dgvInteriorHoles.CurrentCell = dgvInteriorHoles.Rows[j + 1].Cells[3];
                            row.Selected = true;
                        }

                        j++;
                    }
                }

                // Shift+Down for interior holes refuses the last two rows. Re-selection happens on
                // key-up through SetPosInterirorDown.
                if (dgvInteriorHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Down)
                {
                    if (dgvInteriorHoles.CurrentRow == null) return;
                    var currRowIdx = dgvInteriorHoles.CurrentRow.Index;

                    if (currRowIdx == dgvInteriorHoles.RowCount - 1) return;
                    if (currRowIdx == dgvInteriorHoles.RowCount - 2) return;
                    var currRow = dgvInteriorHoles.CurrentCell.RowIndex;
                    var nextRow = currRow + 1;

                    ChangeSortRowInInteriorGrid(currRow, nextRow);
                }
                // <-- prememu polozaj vrstice za interior izvrtine 
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        #endregion

        #region Key up event

        /// <summary>
        /// Completes the Shift+Down moves begun in FormMaterials_KeyDown. Once the key is released,
        /// the grid that still has focus gets its current row and column-3 cell re-selected.
        /// Shift+Up needs nothing here, because its key-down branch already sets the selection.
        /// </summary>
        private void FormMaterials_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // v gridu Partikel po zaključku prememba pozicije in poravnava
                if (dgvLockHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Down) SetPosLockDown();

                // v gridu Kotne, sponske prekrivne pante po zaključku prememba pozicije in poravnava
                if (dgvHingeKpnData.Focused == true && e.Shift == true && e.KeyCode == Keys.Down) SetPosKotneSponePrekrDown();

                // v gridu Interior po zaključku prememba pozicije in poravnava
                if (dgvInteriorHoles.Focused == true && e.Shift == true && e.KeyCode == Keys.Down) SetPosInterirorDown();
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        #endregion

        #region Lock, Hinge, Interior change row sort

        /// <summary>
        /// Moves the hole at currRowIdx to nextRowIdx in materialLock.Holes, rebinds the grid to
        /// that list, and saves the lock data under the current MAT_KEY. Example: Holes [A, B, C]
        /// with currRowIdx 2 and nextRowIdx 1 first loses C, giving [A, B], then gets C inserted at
        /// 1, giving [A, C, B].
        /// </summary>
        private void ChangeSortRowInLockGrid(int currRowIdx, int nextRowIdx)
        {
            var prevRow = new LockHole();
            int rowIdx = 0;

            // Finds the item at currRowIdx by counting positions. With an index inside the list,
            // exactly one item matches.
            foreach (var item in materialLock.Holes)
            {
                if ((currRowIdx) == rowIdx)
                {
                    prevRow = item;
                }
                rowIdx++;
            }

            materialLock.Holes.RemoveAt(currRowIdx);
            materialLock.Holes.Insert(nextRowIdx, prevRow);
            // The grid is given the list again after the move so that it shows the new order.
            dgvLockHoles.DataSource = materialLock.Holes;

            var row = (DataRowView)mATERIALSBindingSource.Current;

            // The reorder is saved here at once, using the MAT_KEY of the current material,
            // instead of waiting for the Save button.
            SaveLock(row["MAT_KEY"].ToString());
        }

        /// <summary>
        /// Same remove-and-insert move as ChangeSortRowInLockGrid, applied to materialHinge.KpnList
        /// and stored through SaveHinge.
        /// </summary>
        private void ChangeSortRowInHingeKpnGrid(int currRowIdx, int nextRowIdx)
        {
            var prevRow = new KpnData();
            int rowIdx = 0;

            foreach (var item in materialHinge.KpnList)
            {
                if ((currRowIdx) == rowIdx)
                {
                    prevRow = item;
                }
                rowIdx++;
            }

            materialHinge.KpnList.RemoveAt(currRowIdx);
            materialHinge.KpnList.Insert(nextRowIdx, prevRow);

            dgvHingeKpnData.DataSource = materialHinge.KpnList;

            var row = (DataRowView)mATERIALSBindingSource.Current;

            SaveHinge(row["MAT_KEY"].ToString());
        }

        /// <summary>
        /// Same remove-and-insert move as ChangeSortRowInLockGrid, applied to
        /// materialInterior.Holes and stored through SaveInterior.
        /// </summary>
        private void ChangeSortRowInInteriorGrid(int currRowIdx, int nextRowIdx)
        {
            var prevRow = new InteriorHole();
            int rowIdx = 0;

            foreach (var item in materialInterior.Holes)
            {
                if ((currRowIdx) == rowIdx)
                {
                    prevRow = item;
                }
                rowIdx++;
            }

            materialInterior.Holes.RemoveAt(currRowIdx);
            materialInterior.Holes.Insert(nextRowIdx, prevRow);

            dgvInteriorHoles.DataSource = materialInterior.Holes;

            var row = (DataRowView)mATERIALSBindingSource.Current;

            SaveInterior(row["MAT_KEY"].ToString());
        }

        /// <summary>
        /// Selects the hinge grid's current row and its column-3 cell. It clears the selection of
        /// every row before the current one and stops there, so rows after it keep whatever
        /// selection they had.
        /// </summary>
        private void SetPosKotneSponePrekrUp()
        {
            int rowIdx = 0;
            foreach (DataGridViewRow row in dgvHingeKpnData.Rows)
            {
                if (dgvHingeKpnData.CurrentRow.Index == rowIdx)
                {
                    dgvHingeKpnData.Rows[rowIdx].Selected = true;
                    dgvHingeKpnData.Rows[rowIdx].Cells[3].Selected = true;
                    break;
                }

                dgvHingeKpnData.Rows[rowIdx].Selected = false;
                dgvHingeKpnData.Rows[rowIdx].Cells[3].Selected = false;
                rowIdx++;
            }
        }

        /// <summary>
        /// Works exactly like SetPosKotneSponePrekrUp. The key-up handler calls it after a
        /// Shift+Down move in the hinge grid.
        /// </summary>
        private void SetPosKotneSponePrekrDown()
        {
            int rowIdx = 0;
            foreach (DataGridViewRow row in dgvHingeKpnData.Rows)
            {
                if (dgvHingeKpnData.CurrentRow.Index == rowIdx)
                {
                    dgvHingeKpnData.Rows[rowIdx].Selected = true;
                    dgvHingeKpnData.Rows[rowIdx].Cells[3].Selected = true;
                    break;
                }

                dgvHingeKpnData.Rows[rowIdx].Selected = false;
                dgvHingeKpnData.Rows[rowIdx].Cells[3].Selected = false;
                rowIdx++;
            }
        }

        /// <summary>
        /// Same row-and-cell re-selection as the hinge version, applied to dgvInteriorHoles after a
        /// Shift+Down move.
        /// </summary>
        private void SetPosInterirorDown()
        {
            int rowIdx = 0;
            foreach (DataGridViewRow row in dgvInteriorHoles.Rows)
            {
                if (dgvInteriorHoles.CurrentRow.Index == rowIdx)
                {
                    dgvInteriorHoles.Rows[rowIdx].Selected = true;
                    dgvInteriorHoles.Rows[rowIdx].Cells[3].Selected = true;
                    break;
                }

                dgvInteriorHoles.Rows[rowIdx].Selected = false;
                dgvInteriorHoles.Rows[rowIdx].Cells[3].Selected = false;
                rowIdx++;
            }
        }

        /// <summary>
        /// Same row-and-cell re-selection as the hinge version, applied to dgvLockHoles after a
        /// Shift+Down move.
        /// </summary>
        private void SetPosLockDown()
        {
            int rowIdx = 0;
            foreach (DataGridViewRow row in dgvLockHoles.Rows)
            {
                if (dgvLockHoles.CurrentRow.Index == rowIdx)
                {
                    dgvLockHoles.Rows[rowIdx].Selected = true;
                    dgvLockHoles.Rows[rowIdx].Cells[3].Selected = true;
                    break;
                }

                dgvLockHoles.Rows[rowIdx].Selected = false;
                dgvLockHoles.Rows[rowIdx].Cells[3].Selected = false;
                rowIdx++;
            }
        }

        #endregion

        #region Drag drop

        /// <summary>
        /// Only file drops are accepted, and they are shown as a copy. Any other dragged data gets
        /// no drop effect, so it cannot be dropped on the form.
        /// </summary>
        private void FormMaterials_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Routes a dropped file to the control under the cursor on the active tab. e.X and e.Y are
        /// screen coordinates, so each target's top-left corner is converted with PointToScreen and
        /// the point is tested against the target's width and height. Only the first dropped path
        /// is used.
        /// </summary>
        private void FormMaterials_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] path = (string[])e.Data.GetData(DataFormats.FileDrop);
                    var filePath = string.Empty;

                    if (!string.IsNullOrEmpty(path[0])) filePath = path[0].ToString();

                    var point = new Point(0, 0);

                    if (!string.IsNullOrEmpty(filePath))
                    {
                        // On this tab both the MAC text box and the picture are tested. A return
                        // inside either check ends the whole handler.
                        if (tabControlMaterials.SelectedTab == tabPageNadmere)
                        {
                            point = textMAT_MAC.PointToScreen(new Point(0, 0));
                            if (e.X >= point.X && (e.X <= point.X + textMAT_MAC.Width) && (e.Y >= point.Y && e.Y <= point.Y + textMAT_MAC.Height))
                            {
                                // The test is a substring match on the lower-cased extension, so
                                // ".MAC" passes just as ".mac" does.
                                if (!Path.GetExtension(filePath).ToLower().Contains("mac"))
                                    return;

                                SetPicturePathMatMac(filePath);
                            }

                            point = Picture.PointToScreen(new Point(0, 0));
                            if (e.X >= point.X && (e.X <= point.X + Picture.Width) && (e.Y >= point.Y && e.Y <= point.Y + Picture.Height))
                            {
                                // Only files whose extension contains jpg, jpeg, bmp, png or wmf
                                // are accepted on the picture. Any other file dropped there is
                                // ignored.
                                if (!Path.GetExtension(filePath).ToLower().Contains("jpg") &&
                                    !Path.GetExtension(filePath).ToLower().Contains("jpeg") &&
                                    !Path.GetExtension(filePath).ToLower().Contains("bmp") &&
                                    !Path.GetExtension(filePath).ToLower().Contains("png") &&
                                    !Path.GetExtension(filePath).ToLower().Contains("wmf"))
                                    return;

                                var matRow = (DataRowView)mATERIALSBindingSource.Current;
                                // Without a current material row there is no MAT_KEY to attach the
                                // image to, so the drop is ignored before the picture changes.
                                if (matRow == null)
                                    return;

                                Picture.Load(filePath);

                                var matImageKey = 0;

                                // PastePicture receives the picture box, the current row and its
                                // MAT_KEY, and returns an image key through matImageKey.
                                PlanlesPictureBoxClipboard.PastePicture(Picture, out matImageKey, matRow, null, matRow["MAT_KEY"].ToString());

                                // The new image counts as an unsaved change, so closing the form
                                // will prompt.
                                btnSave.Enabled = true;
                            }
                        }
                        else if (tabControlMaterials.SelectedTab == tabPageIzvrtine)
                        {
                            // The drill type chosen in cmbMatDrill decides which macro text box
                            // can take the drop. A null SelectedValue converts to 0.
                            var drillType = Convert.ToInt32(cmbMatDrill.SelectedValue);
                            switch (drillType)
                            {
                                case (int)DrillTypes.Dowel:
                                    point = txtDowelMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtDowelMacro, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.Connector:
                                    point = txtMakroVezniki.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtMakroVezniki, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.MountingPlate:
                                    point = txtMountingPlateMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtMountingPlateMacro, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.Handle:
                                    point = txtHandleMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtHandleMacro, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.Drawer:
                                    point = txtMaterialDrawerMtsxElement.PointToScreen(new Point(0, 0));
                                    // Drawer and sliding-door targets go through SetPicture
                                    // instead of SetPictureIzvrtineMatMac.
                                    SetPicture(filePath, txtMaterialDrawerMtsxElement, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.Silencer:
                                    point = txtSilencerMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtSilencerMacro, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.Leg:
                                    point = txtLegMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtLegMacro, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.SlidingDoor:
                                    point = txtSlidingMtsx.PointToScreen(new Point(0, 0));
                                    SetPicture(filePath, txtSlidingMtsx, point, e.X, e.Y);
                                    break;
                                case (int)DrillTypes.HandleProfile:
                                    point = txtHandleProfileMacro.PointToScreen(new Point(0, 0));
                                    // A handle profile has two macro boxes. Both are given the
                                    // same drop point, and each checks it against its own box.
                                    SetPictureIzvrtineMatMac(filePath, txtHandleProfileMacro, point, e.X, e.Y);

                                    point = txtHandleProfileMacroCut.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtHandleProfileMacroCut, point, e.X, e.Y);

                                    // HandleProfile and DrawerSlide enable save here after the
                                    // call. The other drill types leave btnSave unchanged in this
                                    // handler.
                                    btnSave.Enabled = true;
                                    break;
                                case (int)DrillTypes.DrawerSlide:
                                    point = txtDrawerSlideMacro.PointToScreen(new Point(0, 0));
                                    SetPictureIzvrtineMatMac(filePath, txtDrawerSlideMacro, point, e.X, e.Y);
                                    btnSave.Enabled = true;
                                    break;

                                // Any other drill type ignores the drop.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        #endregion

        #region Load Materials

        /// <summary>
        /// Reloads all materials into dataSet1.MATERIALS over a connection opened just for this
        /// call. Because of the left join, a material appears once for each matching MATSTOCK row,
        /// or once with MST_QTY 'N/A' when it has none. Rows come ordered by MAT_KEY.
        /// </summary>
        public void LoadMaterials()
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                string query =
                    " SELECT MAT_KEY, MAT_KEY2, MAT_DESC, MAT_DESC2, MAT_DESCS, MAT_THICK, MAT_COL, MAT_COL2, MAT_ART1, MAT_ART2, MAT_ART3, MAT_ART4, MAT_ART5, MAT_W_UN, MAT_O_UN, MAT_ROT, MAT_WEIGHT, MAT_W_PRICE, MAT_BM_L, MAT_BM_W, MAT_BM_T, MAT_ED_L, MAT_ED_W, MAT_ED_T, MAT_ED_M, MAT_DRILL, MAT_DATE, MAT_MC_MAT, MAT_MR_MAT, MAT_MP_MAT, MAT_DECORE, MAT_LEVEL1, MAT_LEVEL2, MAT_LEVEL3, MAT_LEVEL_TMP, MAT_LEVEL_ABAND, MAT_CUSTOM01, MAT_CUSTOM02, MAT_CUSTOM03, MAT_CUSTOM04, MAT_CUSTOM05, MAT_CUSTOM06, MAT_CUSTOM07, MAT_CUSTOM08, MAT_CUSTOM09, MAT_CUSTOM10, MAT_NO_ORDER, MAT_ID, MAT_F_LEN, MAT_F_WID, MAT_F_THK, MAT_FACT, MAT_REST, MAT_MAC,  MAT_ROUTER_GROUP, MAT_IMAGE_ID, MAT_MANUF_KEY, MAT_ROUTER_DATA,  CASE WHEN MATSTOCK.MST_QTY IS NULL  THEN 'N/A' WHEN MATSTOCK.MST_QTY IS NOT NULL  THEN MATSTOCK.MST_QTY end as MST_QTY, MAT_LAYER, MAT_GROUP, MAT_MATHATCH, MAT_MC_MAT_NO_EDGE,  MAT_COL_RAL, MAT_COL_NCS  FROM  MATERIALS LEFT OUTER JOIN MATSTOCK ON(MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY) LEFT OUTER JOIN IMAGES ON MATERIALS.MAT_IMAGE_ID = IMAGES.IMG_ID ORDER BY MAT_KEY ASC";

                using (FbCommand cmd = new FbCommand(query, connect))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        // PositionChanged is detached while the table is cleared and refilled, so
                        // mATERIALSBindingSource_PositionChanged does not run for the intermediate
                        // positions the reload produces. It is attached again once the load is
                        // done.
                        mATERIALSBindingSource.PositionChanged -= mATERIALSBindingSource_PositionChanged;

                        dataSet1.MATERIALS.Clear();
                        dataSet1.MATERIALS.Load(reader);

                        mATERIALSBindingSource.PositionChanged += mATERIALSBindingSource_PositionChanged;

                        reader.Close();
                    }
                }
            }
        }

        #endregion

        #region Load Materials (int MatArt, int TabPage)

        /// <summary>
        /// Narrows the loaded rows to one level: MatArt picks which of MAT_ART1 to MAT_ART5 must
        /// equal TabPage, so MatArt 3 with TabPage 12 gives "MAT_ART3 = 12". MatArt 0 keeps every
        /// row with a non-empty MAT_KEY. Values outside 0 to 5 leave the current filter unchanged.
        /// Only the loaded table is filtered; nothing is read from the database.
        /// </summary>
        public void LoadMaterials(int MatArt, int TabPage)
        {
            try
            {
                switch (MatArt)
                {
                    case 0:
                        mATERIALSBindingSource.Filter = "MAT_KEY <> ''";
                        break;
                    case 1:
                        mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage;
                        break;
                    case 2:
                        mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage;
                        break;
                    case 3:
                        mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage;
                        break;
                    case 4:
                        mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage;
                        break;
                    case 5:
                        mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage;
                        break;
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        #endregion

        #region Load materials (int MatArt, int TabPage, string search, string searchCode2, string matDescField, string matManufKey)

        /// <summary>
        /// Builds the binding source filter from a level, a description search, a MAT_KEY2 search
        /// and a manufacturer key. A non-empty searchCode2 takes precedence over search. Otherwise
        /// MatArt 0 parses search here, while MatArt 1 to 5 pass it to SetFilter with the matching
        /// level column. The manufacturer condition is appended last in every case.
        /// </summary>
        public void LoadMaterials(int MatArt, int TabPage, string search, string searchCode2, string matDescField, string matManufKey)
        {
            try
            {
                switch (MatArt)
                {
                    case 0:
                        // searchCode2 is compared only with "". A null value therefore also takes
                        // this branch, where it concatenates as an empty string.
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            // Both splits are made up front so the branches below can tell which
                            // separators are present. A null search throws here, and the catch
                            // reports it.
                            var mySpace = search.Split(' ');
                            var myPlus = search.Split('+');

                            // v search enkrat presledek enkrat plus 
                            if (mySpace.Length == 1 && myPlus.Length > 1 || mySpace.Length > 1 && myPlus.Length == 1)
                            {
                                mATERIALSBindingSource.RemoveFilter();
                                if (mySpace.Length > 1)
                                    SplitSpace(mySpace, matDescField);
                                if (myPlus.Length > 1)
                                    SplitPlus(myPlus, matDescField);
                            }
                            // v search večkrat presledek večkrat plus v programu vse skupaj 
                            else if (mySpace.Length > 1 && myPlus.Length > 1)
                            {
                                // The grouped filter: a word with '+' becomes a "(a OR b)" group,
                                // a plain word becomes "(...)", and the terms are joined with
                                // " AND ".
                                mATERIALSBindingSource.RemoveFilter();

                                var filter = string.Empty;

                                // Example with description field F and search "oak+beech 18". The
                                // words are "oak+beech" and "18", which give "(F LIKE '%oak%' OR F
                                // LIKE '%beech%') AND (F LIKE '%18%')". Two spaces in a row yield
                                // an empty word and so a "(F LIKE '%%')" term.
                                foreach (var s in mySpace)
                                {
                                    var term = string.Empty;
                                    if (s.Contains("+"))
                                    {
                                        foreach (var s1 in s.Split('+'))
                                        {
                                            if (string.IsNullOrEmpty(term)) term = "(" + matDescField + " LIKE '%" + s1 + "%'";
                                            else term += " OR " + matDescField + " LIKE '%" + s1 + "%'";
                                        }
                                        term += ")";
                                    }
                                    else
                                    {
                                        term = "(" + matDescField + " LIKE '%" + s + "%')";
                                    }
                                    filter = string.IsNullOrEmpty(filter) ? term : filter + " AND " + term;
                                }

                                mATERIALSBindingSource.Filter = filter;
                            }
                            else
                            {
                                // With no separator at all, the whole search is one substring
                                // match, and an empty search gives LIKE '%%'.
                                mATERIALSBindingSource.Filter = matDescField + " LIKE '%" + search + "%'";
                            }
                        }
                        break;
                    case 1:
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            SetFilter(TabPage, search, "MAT_ART1", matDescField);
                        }
                        break;
                    case 2:
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            SetFilter(TabPage, search, "MAT_ART2", matDescField);
                        }
                        break;
                    case 3:
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            SetFilter(TabPage, search, "MAT_ART3", matDescField);
                        }
                        break;
                    case 4:
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            SetFilter(TabPage, search, "MAT_ART4", matDescField);
                        }
                        break;
                    case 5:
                        if (searchCode2 != "")
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND MAT_KEY2 LIKE '%" + searchCode2 + "%'";
                        }
                        else
                        {
                            SetFilter(TabPage, search, "MAT_ART5", matDescField);
                        }
                        break;
                }

                // The manufacturer key is ANDed onto whatever filter the switch left, or becomes
                // the only filter when there is none. Example: "MAT_ART1 = 4 AND MAT_KEY2 LIKE
                // '%X%' AND MAT_MANUF_KEY LIKE '%M%'".
                if (!string.IsNullOrEmpty(matManufKey))
                {
                    if (!string.IsNullOrEmpty(mATERIALSBindingSource.Filter)) mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND MAT_MANUF_KEY LIKE '%" + matManufKey + "%'";
                    else mATERIALSBindingSource.Filter = " MAT_MANUF_KEY LIKE '%" + matManufKey + "%'";
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        #endregion

        #region Fill cmb in load

        /// <summary>
        /// Binds the three unit combos from UNITS when any of them has no data source yet. If only
        /// some are bound, all three are bound again; once all are bound, later calls do nothing.
        /// The caller supplies an open connection, and it is not closed here.
        /// </summary>
        private void FillCmbUnits(FbConnection connect)
        {
            if (cmbMAT_W_UN.DataSource == null || cmbMAT_O_UN.DataSource == null || cmbMS_O_UN.DataSource == null)
            {

                using (FbCommand comand = new FbCommand("SELECT UN_KEY, UN_DESC FROM UNITS ORDER BY UN_KEY ASCENDING ", connect))
                {
                    DataTable dt = new DataTable();

                    using (var reader = comand.ExecuteReader())
                    {
                        dt.Load(reader);
                        reader.Close();

                        // Columns[...].ToString() gives the column name, so both the display and
                        // the value are the unit key.
                        cmbMAT_W_UN.DisplayMember = dt.Columns["UN_KEY"].ToString();
                        cmbMAT_W_UN.ValueMember = dt.Columns["UN_KEY"].ToString();
                        cmbMAT_W_UN.DataSource = dt;

                        // Each combo gets its own copy of the table. Combos bound to the same
                        // DataTable in one binding context share a current position, so choosing a
                        // unit in one would change the others.
                        DataTable dt1 = dt.Copy();

                        cmbMAT_O_UN.DisplayMember = dt.Columns["UN_KEY"].ToString();
                        cmbMAT_O_UN.ValueMember = dt.Columns["UN_KEY"].ToString();
                        cmbMAT_O_UN.DataSource = dt1;

                        DataTable dt2 = dt1.Copy();

                        cmbMS_O_UN.DisplayMember = dt.Columns["UN_KEY"].ToString();
                        cmbMS_O_UN.ValueMember = dt.Columns["UN_KEY"].ToString();
                        cmbMS_O_UN.DataSource = dt2;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the level combos from MATART, ordered by MA_IDX. MAT_ART1 takes the entries whose
        /// MA_PAR_ID is -1, and MAT_ART2 to MAT_ART5 take those with a positive MA_PAR_ID. As with
        /// units, each group is queried only while one of its combos is unbound.
        /// </summary>
        private void FillMaterials(FbConnection connect)
        {
            if (cmbMAT_ART1.DataSource == null)
            {
                using (FbCommand comand = new FbCommand(" SELECT MA_ID,MA_DESC  FROM  MATART  WHERE MA_PAR_ID = -1  ORDER BY MA_IDX ", connect))
                {
                    DataTable dt = new DataTable();
                    // Both columns are declared as string before Load, so MA_ID values are held as
                    // strings and the combos' SelectedValue is a string.
                    dt.Columns.Add("MA_ID", typeof(string));
                    dt.Columns.Add("MA_DESC", typeof(string));

                    using (var reader = comand.ExecuteReader())
                    {
                        dt.Load(reader);
                        reader.Close();

                        cmbMAT_ART1.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART1.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART1.DataSource = dt;
                    }
                }
            }

            if (cmbMAT_ART2.DataSource == null || cmbMAT_ART3.DataSource == null || cmbMAT_ART4.DataSource == null || cmbMAT_ART5.DataSource == null)
            {
                using (FbCommand comand = new FbCommand(" SELECT MA_ID,MA_DESC  FROM  MATART  WHERE MA_PAR_ID > 0  ORDER BY MA_IDX ", connect))
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("MA_ID", typeof(string));
                    dt.Columns.Add("MA_DESC", typeof(string));

                    using (var reader = comand.ExecuteReader())
                    {
                        dt.Load(reader);
                        reader.Close();

                        cmbMAT_ART2.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART2.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2.DataSource = dt;

                        // The MAT_ART3, MAT_ART4 and MAT_ART5 combos each take their own copy, for
                        // the same shared-position reason as the unit combos.
                        DataTable dt1 = dt.Copy();

                        cmbMAT_ART3.ValueMember = dt1.Columns["MA_ID"].ToString();
                        cmbMAT_ART3.DisplayMember = dt1.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3.DataSource = dt1;

                        DataTable dt2 = dt.Copy();

                        cmbMAT_ART4.ValueMember = dt2.Columns["MA_ID"].ToString();
                        cmbMAT_ART4.DisplayMember = dt2.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4.DataSource = dt2;

                        DataTable dt3 = dt.Copy();

                        cmbMAT_ART5.ValueMember = dt3.Columns["MA_ID"].ToString();
                        cmbMAT_ART5.DisplayMember = dt3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5.DataSource = dt3;
                    }
                }
            }
        }

        #endregion
    }
}
