/*
 * Runs the lock, leg and lift tabs of the materials form, keeping the grids bound to the
 * materialLock, materialLeg and materialLift objects and to a Firebird table of leg add-on rows.
 * Most handlers take the selected material's MAT_KEY from mATERIALSBindingSource.Current and
 * return early when no material is selected. Lookups put a seed value into CellValue2.Value2, and
 * sometimes Key.sKey, before a modal FormLookup opens, then copy its KeyValue back into a cell or
 * text box. btnSave.Enabled works as a pending-changes flag: edits set it true, and the
 * mouse-click handlers clear it after saving. Leg add-ons are read by a direct query, written
 * through MaterialLeg.SaveHoles and deleted row by row with direct SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {
        #region DgvLockHoles_Events

        /// <summary>
        /// Dodaj,  Brisanje (Macro)
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">(DataGridViewCellEventArgs)</param>
        private void dgvLockHoles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                #region Column_Macro

                // Macro column: a throwaway TextBox carries the clicked cell's text into
                // MaterialsHelper.GetPath, and its Text is read back afterwards. The row's
                // LockMacro cell is overwritten only when that text comes back non-empty, so an
                // empty result keeps the old value.
                if (dgvLockHoles.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    // The target row is taken from CurrentCell.RowIndex, while the seed text is
                    // read from the event's RowIndex and ColumnIndex.
                    DataGridViewRow row = dgvLockHoles.Rows[dgvLockHoles.CurrentCell.RowIndex];
                    TextBox tb = new TextBox();
                    tb.Text = Convert.ToString(dgvLockHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    MaterialsHelper.GetPath(tb, btnSave);
                    if (!string.IsNullOrEmpty(tb.Text))
                    {
                        row.Cells["LockMacro"].Value = tb.Text;
                    }

                    // Ending the grid edit and then the CurrencyManager's current edit pushes the
                    // new cell value into the bound list item before the current cell is moved
                    // below.
                    dgvLockHoles.CurrentRow.DataGridView.EndEdit();
                    dgvLockHoles.EndEdit();
                    CurrencyManager currencyManager = (CurrencyManager)dgvLockHoles.BindingContext[dgvLockHoles.DataSource, dgvLockHoles.DataMember];
                    currencyManager.EndCurrentEdit();

                    // Saved so that either catch fallback can return to the column the user
                    // double-clicked.
                    int columnIndex = dgvLockHoles.CurrentCell.ColumnIndex;

                    // When this test is false, the else branch runs. There the cell moves right
                    // and then left, so a click in column 3 goes 3 → 4 → 3 when both neighbours
                    // are visible.
                    if (dgvLockHoles.ColumnCount == dgvLockHoles.CurrentCell.ColumnIndex)
                    {
                        try
                        {
                            // This branch moves left first and then right, so column 3 goes 3 → 2
                            // → 3. The current cell thus leaves the column and re-enters it.
                            if (dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex].Visible)
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex];
                            }
                            if (dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex].Visible)
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex];
                            }
                        }
                        catch
                        {
                            // A neighbour index outside the grid throws, and this catch takes
                            // over. It walks every visible column in the row, then returns to the
                            // saved columnIndex, so the cell is still left and re-entered.
                            foreach (DataGridViewColumn c in dgvLockHoles.Columns)
                            {
                                if (c.Visible)
                                {
                                    dgvLockHoles.CurrentCell = dgvLockHoles[c.Index, dgvLockHoles.CurrentCell.RowIndex];
                                }
                            }
                            dgvLockHoles.CurrentCell = dgvLockHoles[columnIndex, dgvLockHoles.CurrentCell.RowIndex];
                        }
                    }
                    else
                    {
                        try
                        {
                            // Worked case: with column 3 current and column 4 visible, focus goes
                            // to 4, then back to 3. If column 4 is hidden, focus stays on 3 and
                            // then moves to 2 if that is visible, so it ends one column left. On
                            // the last column, index + 1 equals ColumnCount and the indexer
                            // throws, which sends control to the catch fallback.
                            if (dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex].Visible)
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex];
                            }
                            if (dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex].Visible)
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex];
                            }
                        }
                        catch
                        {
                            // This fallback matches the one above. Every visible column is
                            // visited, then the original columnIndex is selected again.
                            foreach (DataGridViewColumn c in dgvLockHoles.Columns)
                            {
                                if (c.Visible)
                                    dgvLockHoles.CurrentCell = dgvLockHoles[c.Index, dgvLockHoles.CurrentCell.RowIndex];
                            }
                            dgvLockHoles.CurrentCell = dgvLockHoles[columnIndex, dgvLockHoles.CurrentCell.RowIndex];
                        }
                    }
                }
                #endregion Column_Macro

                #region Column_Material

                // Material column: Key.sKey holds the selected material's key while the lookup is
                // open, and it is reset to empty after the dialog closes, whatever the dialog
                // result.
                if (dgvLockHoles.Columns[e.ColumnIndex].DataPropertyName == "Material")
                {
                    DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentView == null) return;
                    if (!string.IsNullOrEmpty(currentView["MAT_KEY"].ToString())) Key.sKey = currentView["MAT_KEY"].ToString();

                    DataGridViewRow row = dgvLockHoles.Rows[dgvLockHoles.CurrentCell.RowIndex];
                    // The row's current LockMaterial text is passed to the lookup through
                    // CellValue2.Value2. This handler does not clear it afterwards, unlike the
                    // opposite-lock and bar-material handlers.
                    CellValue2.Value2 = Convert.ToString(row.Cells["LockMaterial"].Value);
                    using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        f.LookUpSettings = "ZENTEDOR_MAT_KEY";
                        f.SelectSQL = "";
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // The cell changes only when the dialog returns OK. A cancel leaves
                            // the row and btnSave untouched.
                            row.Cells["LockMaterial"].Value = f.KeyValue;

                            dgvLockHoles.CurrentRow.DataGridView.EndEdit();
                            dgvLockHoles.EndEdit();
                            CurrencyManager currencyManager = (CurrencyManager)dgvLockHoles.BindingContext[dgvLockHoles.DataSource, dgvLockHoles.DataMember];
                            currencyManager.EndCurrentEdit();

                            // The next column is used only when it exists and is visible;
                            // otherwise focus goes left and then back. Example: with 6 columns and
                            // column 5 current, 6 < 6 fails, so focus goes 5 → 4 → 5.
                            if (dgvLockHoles.CurrentCell.ColumnIndex + 1 < dgvLockHoles.ColumnCount && dgvLockHoles.Columns[dgvLockHoles.CurrentCell.ColumnIndex + 1].Visible)
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex];
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex];
                            }
                            else
                            {
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex - 1, dgvLockHoles.CurrentCell.RowIndex];
                                dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, dgvLockHoles.CurrentCell.RowIndex];
                            }

                            btnSave.Enabled = true;
                        }
                    }
                    Key.sKey = string.Empty;
                }
                #endregion Column_Material
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are caught and shown in a message box. Any
                // other exception type leaves the handler.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// numeracija pod tablicu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLockHoles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // LangSupp.Data.LoadString returns the row-header prefix for key FormMaterials.Luknja,
            // with Luknja passed as the second argument.
            string strLuknja = LangSupp.Data.LoadString("FormMaterials.Luknja", "Luknja");
            DataGridView dgv = sender as DataGridView;
            if (dgv != null)
            {
                // The loop stops one short of RowCount, so the last grid row never gets a header.
                // Example: 4 rows get headers numbered 1 to 3, each being the prefix followed
                // directly by the number.
                for (int i = 0; i < dgv.RowCount - 1; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = strLuknja + (i + 1).ToString();
                    // Every pass sets the same DpiRecalc(80) width. With one row or none the loop
                    // body never runs, so the width is left as it was.
                    dgv.RowHeadersWidth = (Global.DpiRecalc(80));
                    dgv.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// Provjere polja
        /// </summary>
        /// <param name="sender">dgvIzjeme</param>
        /// <param name="e">Provjere polja</param>
        private void dgvLockHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion DgvLockHoles_Events

        #region BarElement_Events

        /// <summary>
        /// Path: Stavke cilindara: Bar element dialog
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        private void txtLockBarElemKey_Button_Click(object sender, EventArgs e)
        {
            // keyValue starts empty, so a lookup that returns no key leaves the text box and
            // btnSave unchanged.
            string keyValue = string.Empty;
            LookupElements(txtLockBarElemKey.Text, ref keyValue);

            if (!string.IsNullOrEmpty(keyValue))
            {
                txtLockBarElemKey.Text = keyValue;
                btnSave.Enabled = true;
            }
        }

        #endregion BarElement_Events

        #region PripiraElement_Events

        /// <summary>
        /// Path: Stavke cilindara: Pripira element dialog
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        private void txtLockPripiraElemKey_Button_Click(object sender, EventArgs e)
        {
            // Same flow as the bar element lookup, applied to the Pripira element text box.
            string keyValue = String.Empty;
            LookupElements(txtLockPripiraElemKey.Text, ref keyValue);

            if (!string.IsNullOrEmpty(keyValue))
            {
                txtLockPripiraElemKey.Text = keyValue;
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// pretrazuje postojece elemente
        /// </summary>
        /// <param name="value">Stavka traženja</param>
        /// <param name="keyValue">kljuc pronadjenog elementa</param>
        private static void LookupElements(string value, ref string keyValue)
        {
            // The dialog result is not checked here, so KeyValue is read after any close. Callers
            // treat an empty key as no selection. CellValue2.Value2 keeps the seed value after
            // this method returns.
            CellValue2.Value2 = value;
            using (FormLookup formLookup = new FormLookup(LookupTypes.LookupElements))
            {
                formLookup.ShowDialog();
                keyValue = formLookup.KeyValue;
            }
        }

        #endregion PripiraElement_Events

        #region Button_Events

        /// <summary>
        /// Click On Dgv Lock (Save)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLockHoles_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on any lock-hole cell saves the whole lock at once through SaveLock, using
            // the selected material's key, and then marks the form as having no pending changes.
            try
            {
                DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                if (currentView == null) return;

                DataGridView.HitTestInfo info = dgvLockHoles.HitTest(e.X, e.Y);
                #region RowIndex

                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    int column = 0;
                    int row = 0;

                    // With no current cell, the saved position stays at column 0, row 0. It is
                    // reapplied only if a current cell exists after the save.
                    if (dgvLockHoles.CurrentCell != null)
                    {
                        column = dgvLockHoles.CurrentCell.ColumnIndex;
                        row = dgvLockHoles.CurrentCell.RowIndex;
                    }
                    // The cell being edited is committed before saving, so the value typed last is
                    // included.
                    dgvLockHoles.EndEdit();

                    SaveLock(currentView["MAT_KEY"].ToString());

                    if (dgvLockHoles.CurrentCell != null) dgvLockHoles.CurrentCell = dgvLockHoles[column, row];
                    btnSave.Enabled = false;
                }
                #endregion

                #region ColumnIndex

                // HitTest reports column -1 for the row-header area. Clicking there switches on
                // multi-row selection, and no code in these handlers switches it off again.
                if (info.ColumnIndex == -1)
                {
                    dgvLockHoles.MultiSelect = true;
                }
                #endregion
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// za LockDia box na postavi sa S
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvLockHoles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Convert.ToString turns a null Tip into an empty string, so both null and empty
                // Tip cells get "S" after a LockDia edit. A Tip that already holds a value is
                // never overwritten.
                if ((dgvLockHoles.Columns[e.ColumnIndex].DataPropertyName == "LockDia") && (Convert.ToString(dgvLockHoles.Rows[e.RowIndex].Cells["Tip"].Value) == ""))
                {
                    dgvLockHoles.Rows[e.RowIndex].Cells["Tip"].Value = "S";
                }
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// Drop iz explorer-a u DataGridView
        /// </summary>
        /// <param name="sender">dgvLock</param>
        /// <param name="e">DragEventArgs</param>
        private void dgvLockHoles_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // DragEventArgs gives screen coordinates, so they are converted to grid client
                    // coordinates before the hit test.
                    Point clientPoint = dgvLockHoles.PointToClient(new Point(e.X, e.Y));

                    DataGridView.HitTestInfo hitTest = dgvLockHoles.HitTest(clientPoint.X, clientPoint.Y);
                    // Only a drop onto a Macro cell is handled. A drop outside any cell gives -1
                    // indices, the indexer throws, and the catch shows the error.
                    if (dgvLockHoles[hitTest.ColumnIndex, hitTest.RowIndex].OwningColumn.DataPropertyName == "Macro")
                    {
                        string[] dropData = ((string[])e.Data.GetData(DataFormats.FileDrop));
                        string filename = string.Empty;
                        // Only the first dropped file is used. If it is empty, filename stays
                        // empty, its extension is empty, and the method returns at the next test.
                        if (!string.IsNullOrEmpty(dropData[0])) filename = dropData[0].ToString();
                        // The extension test is case-insensitive and checks whether the text
                        // contains "mac", so ".MAC" and ".macro" both pass and ".txt" returns
                        // without any change.
                        if (!Path.GetExtension(filename).ToLower().Contains("mac"))
                        {
                            return;
                        }
                        if (hitTest.ColumnIndex != -1 && hitTest.RowIndex != -1)
                        {
                            // The stored value is the dropped path passed through
                            // MaterialsHelper.GetRelativePath together with Global.Params.MacPath.
                            dgvLockHoles[hitTest.ColumnIndex, hitTest.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, filename);
                        }
                        dgvLockHoles.EndEdit();
                        CurrencyManager currencyManager = (CurrencyManager)dgvLiftHoles.BindingContext[dgvLockHoles.DataSource, dgvLockHoles.DataMember];
                        currencyManager.EndCurrentEdit();

                        // Focus steps one column left and then back to the dropped-on column.
                        dgvLockHoles.CurrentCell = dgvLockHoles[hitTest.ColumnIndex - 1, hitTest.RowIndex];
                        dgvLockHoles.CurrentCell = dgvLockHoles[dgvLockHoles.CurrentCell.ColumnIndex + 1, hitTest.RowIndex];
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// LookUp opposite Lock
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtlLockOppositeLock_Button_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                if (currentView == null) return;

                // The lookup is seeded with the typed opposite-lock key, or with the selected
                // material's own key when the box is empty.
                if (string.IsNullOrEmpty(txtlLockOppositeLock.Text))
                {
                    CellValue2.Value2 = currentView["MAT_KEY"].ToString();
                }
                else
                {
                    CellValue2.Value2 = txtlLockOppositeLock.Text;
                }

                using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        txtlLockOppositeLock.Text = f.KeyValue;
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // The finally block also runs after the early return for a missing material and
                // after an error, so CellValue2.Value2 is always cleared when this handler exits.
                CellValue2.Value2 = String.Empty;
            }
        }

        /// <summary>
        /// LookUp Bar Reference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLockBarMatKey_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The current bar reference is the seed value. As in the opposite-lock lookup, it
                // is cleared in finally whatever the outcome.
                CellValue2.Value2 = txtLockBarMatKey.Text;

                using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        txtLockBarMatKey.Text = f.KeyValue;
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                CellValue2.Value2 = String.Empty;
            }
        }

        /// <summary>
        /// Copy Lock Holes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyLock_Click(object sender, EventArgs e)
        {
            // Clearing first means the clipboard holds only the "LockHoles" format afterwards,
            // with the current holes list as its data.
            Clipboard.Clear();
            Clipboard.SetData("LockHoles", materialLock.Holes);
        }

        /// <summary>
        /// Paste Lock Holes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPasteLock_Click(object sender, EventArgs e)
        {
            try
            {
                // Paste replaces the holes list wholesale and rebinds the grid. Data of another
                // type fails the cast with an InvalidCastException; the catch then clears the
                // clipboard so the bad data is not pasted again.
                if (Clipboard.ContainsData("LockHoles"))
                {
                    materialLock.Holes = (BindingList<LockHole>)Clipboard.GetData("LockHoles");
                    dgvLockHoles.DataSource = materialLock.Holes;
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Inserts an empty lock hole in front of the current row.
        /// </summary>
        private void btnLockInsUp_Click(object sender, EventArgs e)
        {
            InsertLockAboveBelow(InsertTypes.Above);
        }

        /// <summary>
        /// Inserts an empty lock hole after the current row.
        /// </summary>
        private void btnLockInsDown_Click(object sender, EventArgs e)
        {
            InsertLockAboveBelow(InsertTypes.Below);
        }

        /// <summary>
        /// Rebuilds the holes list with one new LockHole next to the item at the current row index,
        /// rebinds the grid, and puts the new row into edit mode. Example: holes A, B, C with row 1
        /// current give A, new, B, C for Above and A, B, new, C for Below.
        /// </summary>
        private void InsertLockAboveBelow(InsertTypes insertType)
        {
            try
            {
                DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                if (currentView == null) return;

                // A grid with a single row is left unchanged. When the current row index matches
                // no list item, the rebuilt list equals the old one and nothing is inserted.
                if (dgvLockHoles.RowCount == 1) return;

                if (dgvLockHoles.CurrentCell == null) return;
                int columnIndex = dgvLockHoles.CurrentCell.ColumnIndex;
                int rowIndex = dgvLockHoles.CurrentCell.RowIndex;
                BindingList<LockHole> holes = new BindingList<LockHole>();
                int index = 0;
                foreach (LockHole item in materialLock.Holes)
                {
                    if (rowIndex == index)
                    {
                        if (insertType == InsertTypes.Above)
                        {
                            holes.Add(new LockHole());
                            holes.Add(item);
                        }
                        else if (insertType == InsertTypes.Below)
                        {
                            holes.Add(item);
                            holes.Add(new LockHole());
                        }
                    }
                    else
                    {
                        holes.Add(item);
                    }

                    index++;
                }
                // The old list is cleared only after every item has been copied into holes, so no
                // item is lost. Any other reference to the old list object sees it empty
                // afterwards.
                materialLock.Holes.Clear();
                materialLock.Holes = holes;
                dgvLockHoles.DataSource = materialLock.Holes;

                // After rebinding, row rowIndex holds the new hole for Above, and row rowIndex + 1
                // holds it for Below. Both cases select the inserted row in the original column.
                if (insertType == InsertTypes.Above)
                {
                    if (dgvLockHoles.CurrentCell != null)
                    {
                        dgvLockHoles.CurrentCell = dgvLockHoles.Rows[rowIndex].Cells[columnIndex];
                    }
                }
                else if (insertType == InsertTypes.Below)
                {
                    if (dgvLockHoles.CurrentCell != null)
                    {
                        dgvLockHoles.CurrentCell = dgvLockHoles.Rows[rowIndex + 1].Cells[columnIndex];
                    }
                }
                // BeginEdit(true) opens the selected cell with its content selected, so typing
                // replaces it.
                dgvLockHoles.BeginEdit(true);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion Button_Events

        #region TabLegeLoad

        /// <summary>
        /// Ucitavanje
        /// </summary>
        /// <param name="matKey">MatKey</param>
        private void LoadLeg(string matKey)
        {
            try
            {
                // The leg object is rebuilt from the key each time. Sorting is disabled on every
                // column, so header clicks cannot reorder rows away from list order.
                materialLeg = new MaterialLeg(matKey);
                dgvLegHoles.DataSource = materialLeg.Holes;
                dgvLegHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => { f.SortMode = DataGridViewColumnSortMode.NotSortable; });

                // Leg add-ons are MATHOLES rows of hole type 3 for this material, ordered by hole
                // id. The column aliases match the grid columns' DataPropertyName values, such as
                // MatKey. The inner join leaves out any add-on whose MH_STR1 has no matching
                // MATERIALS row.
                const string sqlText = @" SELECT " +
                                             @" MH_HOLE_ID as Id, " +
                                             @" MH_STR1 as MatKey, " +
                                             @" MH_DOUBLE1 as OffsetX, " +
                                             @" MH_DOUBLE2 as OffsetY, " +
                                             @" MAT_DESC as MatKeyDesc " +
                                              @" FROM MATHOLES " +
                                              @" INNER JOIN " +
                                              @" MATERIALS ON MH_STR1 = MAT_KEY " +
                                              @" WHERE MH_MAT_KEY = @matKey AND MH_HOLE_TYPE=3 " +
                                              @" ORDER BY MH_HOLE_ID ASC ";
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    using (FbCommand cmd = new FbCommand(sqlText, con))
                    {
                        cmd.Parameters.AddWithValue("@matKey", matKey.Trim());
                        using (FbDataAdapter sda = new FbDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            // The grid is bound to an in-memory DataTable, so edits to add-ons
                            // stay local until SaveLeg or DeleteLeg2 writes them.
                            sda.Fill(ds, "MATHOLES");
                            dgvLegAddOn.DataSource = ds.Tables["MATHOLES"];
                            dgvLegAddOn.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => { f.SortMode = DataGridViewColumnSortMode.NotSortable; });
                        }
                    }
                    con.Dispose();
                }

                // Rotate90 is checked before the switch, so a RotationType that matches none of
                // the four cases shows Rotate90.
                rbLegRotate90.Checked = true;
                switch (materialLeg.RotationType)
                {
                    case LegRotationTypes.NoRotate:
                        rbLegNoRotate.Checked = true;
                        break;

                    case LegRotationTypes.Rotate90:
                        rbLegRotate90.Checked = true;
                        break;

                    case LegRotationTypes.Rotate180:
                        rbLegRotate180.Checked = true;
                        break;

                    case LegRotationTypes.RotateFront180:
                        rbLegFrontRotate180.Checked = true;
                        break;
                }
                txtLegHeight.Text = materialLeg.Height.ToString();
                chbLegAddOn.Checked = materialLeg.AddOn;
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// Spasavanje
        /// </summary>
        /// <param name="matKey">MatKey</param>
        private void SaveLeg(string matKey)
        {
            try
            {
                // The add-on list is rebuilt from the grid in row order, and hole ids are
                // renumbered from 1. Example: rows with ids 4 and 7 are saved as 1 and 2. Rows
                // whose LegAddOnMatKey cell value is null are skipped.
                List<LegAddOn> list = new List<LegAddOn>();

                int holeId = 1;
                foreach (DataGridViewRow row in dgvLegAddOn.Rows)
                {
                    if (row.Cells["LegAddOnMatKey"].Value != null)
                    {
                        list.Add(new LegAddOn(holeId++, Convert.ToString(row.Cells["LegAddOnMatKey"].Value), Convert.ToString(row.Cells["LegAddOnOffsetX"].Value).StrToFloatCC(), Convert.ToString(row.Cells["LegAddOnOffsetY"].Value).StrToFloatCC()));
                    }
                }

                materialLeg.AddOn = chbLegAddOn.Checked;
                materialLeg.Height = txtLegHeight.Text.StrToFloatCC();
                // If no rotation radio button is checked, RotationType keeps the value it was
                // loaded with.
                if (rbLegNoRotate.Checked) materialLeg.RotationType = LegRotationTypes.NoRotate;
                else if (rbLegRotate90.Checked) materialLeg.RotationType = LegRotationTypes.Rotate90;
                else if (rbLegRotate180.Checked) materialLeg.RotationType = LegRotationTypes.Rotate180;
                else if (rbLegFrontRotate180.Checked) materialLeg.RotationType = LegRotationTypes.RotateFront180;
                materialLeg.LegsAddOn = list;

                // Everything set on materialLeg above, including the rebuilt add-on list, is
                // passed on through SaveHoles.
                materialLeg.SaveHoles();
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// Brisanje
        /// </summary>
        /// <param name="matKey">MatKey</param>
        private void DeleteLeg2(string matKey)
        {
            try
            {
                // Nothing is deleted unless the confirmation dialog returns Yes.
                DialogResult dialogResult = MessageBoxes.ShowDelete();
                if (dialogResult == DialogResult.Yes)
                {
                    // Selected rows are collected first and removed afterwards, so the Rows
                    // collection is not changed while it is being enumerated.
                    List<DataGridViewRow> list = new List<DataGridViewRow>();

                    foreach (DataGridViewRow row in dgvLegAddOn.Rows)
                    {
                        if (row.Selected)
                        {
                            list.Add(row);
                        }
                    }
                    foreach (DataGridViewRow row in list)
                    {
                        // is new row, not yet saved in database => Id empty
                        if ((row.Cells["LegAddOnId"].Value != null) && (string.IsNullOrEmpty(Convert.ToString(row.Cells["LegAddOnId"].Value))))
                        {
                            dgvLegAddOn.Rows.Remove(row);
                        }
                        else
                        {
                            // Only the type-3 hole with this material key and the row's id is
                            // deleted. A new connection is opened for each selected row, and the
                            // grid row is removed only after the delete command has run.
                            const string sqlText = @" DELETE FROM MATHOLES WHERE " +
                                                     @" MH_MAT_KEY = @matKey AND " +
                                                     @" MH_HOLE_ID = @holeId AND " +
                                                     @" MH_HOLE_TYPE = 3 ";
                            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                            {
                                con.Open();
                                using (FbCommand cmd = new FbCommand(sqlText, con))
                                {
                                    cmd.Parameters.AddWithValue("@matKey", matKey);
                                    cmd.Parameters.AddWithValue("@holeId", Convert.ToString(row.Cells["LegAddOnId"].Value));
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            dgvLegAddOn.Rows.Remove(row);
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
        /// Any change to the leg macro path redraws the preview picture.
        /// </summary>
        private void txtLegMacro_TextChanged(object sender, EventArgs e)
        {
            picLeg.Invalidate();
        }

        /// <summary>
        /// Drawing is handed to MaterialsHelper.pictureBoxPaint, together with the text box that
        /// holds the macro path.
        /// </summary>
        private void picLeg_Paint(object sender, PaintEventArgs e)
        {
            MaterialsHelper.pictureBoxPaint(sender, e, txtLegMacro);
        }

        /// <summary>
        /// Delete on the leg-holes grid removes the selected rows through DeleteSelectedRows,
        /// without touching the database directly.
        /// </summary>
        private void dgvLegHoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        /// <summary>
        /// The selected-material check runs before the key test, so any key press returns at once
        /// when no material is selected. Delete starts the confirmed add-on delete.
        /// </summary>
        private void dgvLegAddOn_KeyDown(object sender, KeyEventArgs e)
        {
            DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
            if (currentView == null) return;
            if (e.KeyCode == Keys.Delete)
            {
                DeleteLeg2(currentView["MAT_KEY"].ToString());
            }
        }

        /// <summary>
        /// Double-clicking the MatKey column picks an add-on material, fills in its description and
        /// resets both offsets to "0".
        /// </summary>
        private void dgvLegAddOn_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                #region Column_Material

                if (dgvLegAddOn.Columns[e.ColumnIndex].DataPropertyName == "MatKey")
                {
                    DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentView == null) return;
                    if (!string.IsNullOrEmpty(currentView["MAT_KEY"].ToString())) Key.sKey = currentView["MAT_KEY"].ToString();

                    DataGridViewRow row = dgvLegAddOn.Rows[dgvLegAddOn.CurrentCell.RowIndex];
                    // The lookup is seeded only from a non-empty cell. Otherwise CellValue2.Value2
                    // keeps whatever an earlier handler left in it.
                    if ((row.Cells["LegAddOnMatKey"].Value != null) && (!string.IsNullOrEmpty(row.Cells["LegAddOnMatKey"].Value.ToString())))
                    {
                        CellValue2.Value2 = row.Cells["LegAddOnMatKey"].Value.ToString();
                    }
                    using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        f.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                        // The filter text is appended directly after
                        // FormLookup.SelectMaterialsWithHoles, so that base text must end in
                        // whitespace for "WHERE" to form a valid clause.
                        f.SelectSQL = f.SelectSQL + "WHERE MAT_DRILL=" + 10.ToString() + " AND MH_HOLE_TYPE = 2 AND MH_INT2 = 1" + " ORDER BY MAT_KEY";
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            row.Cells["LegAddOnMatKey"].Value = f.KeyValue;
                            row.Cells["LegAddOnMatKeyDesc"].Value = f.Description;

                            row.Cells["LegAddOnOffsetX"].Value = "0";
                            row.Cells["LegAddOnOffsetY"].Value = "0";

                            dgvLegAddOn.CurrentRow.DataGridView.EndEdit();
                            dgvLegAddOn.EndEdit();
                            CurrencyManager currencyManager = (CurrencyManager)dgvLegAddOn.BindingContext[dgvLegAddOn.DataSource, dgvLegAddOn.DataMember];
                            currencyManager.EndCurrentEdit();

                            dgvLegAddOn.Refresh();                             // Refresh

                            // Focus steps one column right and back again, after the commit above.
                            dgvLegAddOn.CurrentCell = dgvLegAddOn[dgvLegAddOn.CurrentCell.ColumnIndex + 1, dgvLegAddOn.CurrentCell.RowIndex];
                            dgvLegAddOn.CurrentCell = dgvLegAddOn[dgvLegAddOn.CurrentCell.ColumnIndex - 1, dgvLegAddOn.CurrentCell.RowIndex];

                            btnSave.Enabled = true;
                        }
                    }
                    Key.sKey = string.Empty;
                }
                #endregion Column_Material
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion TabLegeLoad

        #region TabLegeEvents

        /// <summary>
        /// dgvLegHoles_MouseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLegHoles_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on any leg-hole cell saves the whole leg, add-ons included, through SaveLeg
            // and then clears the pending-changes flag.
            try
            {
                DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                if (currentView == null) return;

                DataGridView.HitTestInfo info = dgvLegHoles.HitTest(e.X, e.Y);
                #region RowIndex

                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    int column = 0;
                    int row = 0;

                    if (dgvLegHoles.CurrentCell != null)
                    {
                        column = dgvLegHoles.CurrentCell.ColumnIndex;
                        row = dgvLegHoles.CurrentCell.RowIndex;
                    }
                    dgvLegHoles.EndEdit();

                    // SaveLeg catches and shows its own SystemException errors, so btnSave is
                    // still disabled after a failed save.
                    SaveLeg(currentView["MAT_KEY"].ToString());

                    if (dgvLegHoles.CurrentCell != null) dgvLegHoles.CurrentCell = dgvLegHoles[column, row];
                    btnSave.Enabled = false;
                }
                #endregion
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// dgvLegAddOn_MouseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLegAddOn_MouseClick(object sender, MouseEventArgs e)
        {
            // Same save-on-click flow as the leg-holes grid. Either grid saves both the holes and
            // the add-ons.
            try
            {
                DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;
                if (currentView == null) return;

                DataGridView.HitTestInfo info = dgvLegAddOn.HitTest(e.X, e.Y);
                #region RowIndex

                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    int column = 0;
                    int row = 0;

                    if (dgvLegAddOn.CurrentCell != null)
                    {
                        column = dgvLegAddOn.CurrentCell.ColumnIndex;
                        row = dgvLegAddOn.CurrentCell.RowIndex;
                    }
                    dgvLegAddOn.EndEdit();

                    SaveLeg(currentView["MAT_KEY"].ToString());

                    if (dgvLegAddOn.CurrentCell != null) dgvLegAddOn.CurrentCell = dgvLegAddOn[column, row];
                    btnSave.Enabled = false;
                }
                #endregion
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// Provjere polja
        /// </summary>
        /// <param name="sender">dgvNoge</param>
        /// <param name="e">Provjere polja</param>
        private void dgvLegHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Provjere polja
        /// </summary>
        /// <param name="sender">dgvNoge</param>
        /// <param name="e">Provjere polja</param>
        private void dgvLegAddOn_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion TabLegeEvents

        #region ButtonEvents_Macro

        /// <summary>
        /// The macro picker writes its result into txtLegMacro. The preview is invalidated here and
        /// again through that box's TextChanged handler.
        /// </summary>
        private void textBoxMarkoNogice_Button_Click(object sender, EventArgs e)
        {
            MaterialsHelper.GetPath(txtLegMacro, btnSave);
            picLeg.Invalidate();
        }

        #endregion ButtonEvents_Macro

        #region TabLift_Events

        /// <summary>
        /// Ucitavanje
        /// </summary>
        /// <param name="matKey">MatKey</param>
        private void LoadLift(string matKey)
        {
            try
            {
                // The lift object is rebuilt from the key. Its holes are bound to the grid with
                // sorting disabled, and its flags and Sides fill the controls below.
                materialLift = new MaterialLift(matKey);
                dgvLiftHoles.DataSource = materialLift.Holes;
                dgvLiftHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => { f.SortMode = DataGridViewColumnSortMode.NotSortable; });

                chbLiftFromDoorEdge.Checked = materialLift.FromDoorEdge;
                chbLiftQtyEqSelPositions.Checked = materialLift.QtyEqSelPositions;
                txtLiftQuader.Text = materialLift.Sides;
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        /// <summary>
        /// Spasavanje
        /// </summary>
        /// <param name="matKey">MatKey</param>
        private void SaveLift(string matKey)
        {
            try
            {
                // The control values are copied back into materialLift before SaveHoles, so the
                // saved state matches the form at the moment of the call.
                materialLift.FromDoorEdge = chbLiftFromDoorEdge.Checked;
                materialLift.QtyEqSelPositions = chbLiftQtyEqSelPositions.Checked;
                materialLift.Sides = txtLiftQuader.Text;

                materialLift.SaveHoles();
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
        }

        #endregion TabLift_Events

        #region TabLift_Events

        /// <summary>
        /// Delete on the lift-holes grid goes through the same DeleteSelectedRows helper as the
        /// leg-holes grid.
        /// </summary>
        private void dgvLiftHoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        #endregion TabLift_Events
    }
}
