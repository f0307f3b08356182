/*
 * Lets the user edit the connector, hinge and mounting-plate settings of the material selected on
 * the materials form, and draws previews for their macro files. Each of the three areas has a Load
 * method that builds a material object from a material key and binds that object's hole lists to
 * grids, and a Save method that writes the lists back. Clicking a cell in a bound grid commits the
 * edit and saves at once, then disables btnSave. Lookups, pasted lists and macro paths only change
 * the bound data, so they enable btnSave instead. Every macro text box change invalidates its
 * picture box, whose Paint handler draws from that text box's text.
 */
using MelbeMex.Properties;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Form for materials settings
    /// </summary>
    public partial class FormMaterials : Form
    {

        #region Vezniki

        /// <summary>
        /// Загрузка данных
        /// </summary>
        /// <param name="matKey"></param>
        private void LoadConnector(string matKey)
        {
            // If the constructor throws, materialConnector keeps the object it held before and
            // both grids keep their old data sources, so later saves still go through the old
            // object.
            try
            {
                // Both grids bind straight to lists owned by this object, so grid edits change
                // those lists in place and SaveHoles later writes them out.
                materialConnector = new MaterialConnector(matKey);

                dgvConnector1.DataSource = materialConnector.HolesElement1;
                // Sorting is switched off on every column after binding, so columns created by
                // binding are covered too and the grid row order always matches the list order.
                dgvConnector1.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

                // The second grid follows the same pattern, bound to the second hole list of the
                // same connector object.
                dgvConnector2.DataSource = materialConnector.HolesElement2;
                dgvConnector2.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Сохранение данных
        /// </summary>
        /// <param name="matKey"></param>
        private void SaveConnector(string matKey)
        {
            try
            {
                // The matKey argument is not read here; the save goes through the
                // materialConnector built by LoadConnector, so LoadConnector must have run for the
                // current material first.
                materialConnector.SaveHoles();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void txtMakroVezniki_TextChanged(object sender, EventArgs e)
        {
            // Invalidate only schedules a repaint, so picConnector_Paint runs later and draws from
            // the new text.
            picConnector.Invalidate();
        }

        private void picConnector_Paint(object sender, PaintEventArgs e)
        {
            // The drawing depends on the text of txtMakroVezniki, which is why each change to that
            // box invalidates this picture.
            MaterialsHelper.pictureBoxPaint(sender, e, txtMakroVezniki);
        }

        private void dgvConnector1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is handled; every other key reaches the grid's normal handling.
            if (e.KeyCode == Keys.Delete)
            {
                // The grid that raised the event is passed on as sender, so one shared delete
                // routine serves every grid.
                DeleteSelectedRows(sender);
            }
        }

        private void dgvConnector2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        /// <summary>
        /// When this handler is attached to the grid's DataError event, its empty body stops the
        /// grid from showing its default error dialog for values it cannot convert.
        /// </summary>
        private void dgvConnector1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvConnector2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvConnector1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The current row of the materials binding source is the selected material; it is
                // null when none is selected, and then nothing is saved.
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                // HitTest takes the client coordinates from the mouse event; only a click that
                // lands on a cell causes a save, while clicks on headers or empty space do
                // nothing.
                var hit_test = dgvConnector1.HitTest(e.X, e.Y);

                if (hit_test.Type == DataGridViewHitTestType.Cell)
                {
                    // These defaults of 0 are used only when there is no current cell, and the
                    // restore step below is skipped in that case anyway.
                    int currentColumn = 0;
                    int currentRow = 0;

                    if (dgvConnector1.CurrentCell != null)
                    {
                        currentColumn = dgvConnector1.CurrentCell.ColumnIndex;
                        currentRow = dgvConnector1.CurrentCell.RowIndex;
                    }

                    // EndEdit must come first so that a value still being typed reaches the bound
                    // list before it is saved.
                    dgvConnector1.EndEdit();
                    // Every click on a cell writes the connector holes to storage immediately, not
                    // only when the user presses btnSave.
                    SaveConnector(row["MAT_KEY"].ToString());

                    if (dgvConnector1.CurrentCell != null)
                    {
                        // The saved position is put back, e.g. a current cell at column 2, row 5
                        // before the save is made current again afterwards.
                        dgvConnector1.CurrentCell = dgvConnector1[currentColumn, currentRow];
                    }

                    // The data was just saved, so there is nothing pending for btnSave.
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvConnector2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same click-to-save sequence as the first connector grid, here for dgvConnector2.
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                var hit_test = dgvConnector2.HitTest(e.X, e.Y);

                if (hit_test.Type == DataGridViewHitTestType.Cell)
                {
                    int currentColumn = 0;
                    int currentRow = 0;

                    if (dgvConnector2.CurrentCell != null)
                    {
                        currentColumn = dgvConnector2.CurrentCell.ColumnIndex;
                        currentRow = dgvConnector2.CurrentCell.RowIndex;
                    }

                    dgvConnector2.EndEdit();
                    // Saves through the same connector object as the first grid, so a click in
                    // either grid saves both hole lists.
                    SaveConnector(row["MAT_KEY"].ToString());

                    if (dgvConnector2.CurrentCell != null)
                    {
                        dgvConnector2.CurrentCell = dgvConnector2[currentColumn, currentRow];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvConnector1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Example: after Dia is edited on a row whose ConnectorType cell holds an empty
                // string, the cell becomes "H"; a null cell fails the null check and stays empty,
                // and a cell holding any text is left alone.
                if (dgvConnector1.Columns[e.ColumnIndex].DataPropertyName == "Dia" &&
                    dgvConnector1.Rows[e.RowIndex].Cells["ConnectorType"].Value != null &&
                    Convert.ToString(dgvConnector1.Rows[e.RowIndex].Cells["ConnectorType"].Value) == "")
                {
                    dgvConnector1.Rows[e.RowIndex].Cells["ConnectorType"].Value = "H";
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvConnector2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same default rule as the first grid, but on the Connector2Type column and with
                // "V" as the value.
                if (dgvConnector2.Columns[e.ColumnIndex].DataPropertyName == "Dia" &&
                    dgvConnector2.Rows[e.RowIndex].Cells["Connector2Type"].Value != null &&
                    Convert.ToString(dgvConnector2.Rows[e.RowIndex].Cells["Connector2Type"].Value) == "")
                {
                    dgvConnector2.Rows[e.RowIndex].Cells["Connector2Type"].Value = "V";
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvConnector1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Only starting an edit in the Type column enables btnSave; edits in other columns
                // rely on the click-to-save handler instead.
                if (dgvConnector1.Columns[e.ColumnIndex].DataPropertyName == "Type")
                {
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvConnector2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (dgvConnector2.Columns[e.ColumnIndex].DataPropertyName == "Type")
                {
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void txtMakroVezniki_Button_Click(object sender, EventArgs e)
        {
            // GetPath receives both the text box and btnSave; the picture is then invalidated so
            // it redraws from the path now in the box.
            MaterialsHelper.GetPath(txtMakroVezniki, btnSave);
            picConnector.Invalidate();
        }

        #endregion Vezniki

        #region Kotne spone

        /// <summary>
        /// Загрузка данных
        /// </summary>
        /// <param name="matKey"></param>
        private void LoadHinge(string matKey)
        {
            try
            {
                // As with connectors, the grids bind to lists owned by materialHinge, and
                // SaveHinge writes the same object back.
                materialHinge = new MaterialHinge(matKey);

                dgvHingeHoles.DataSource = materialHinge.Holes;
                dgvHingeHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

                // The second grid shows the KpnList rows of the same hinge.
                dgvHingeKpnData.DataSource = materialHinge.KpnList;
                dgvHingeKpnData.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
                // MultiSelect is set to true here so several rows can be selected, and the Delete
                // key can then remove all of them.
                dgvHingeKpnData.MultiSelect = true;

                // The two text boxes are filled from the hinge object; SaveHinge copies them back
                // before saving.
                txtSiblingMat.Text = materialHinge.SiblingMat;
                txtQtyRule.Text = materialHinge.QtyRule;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Сохранение данных
        /// </summary>
        /// <param name="matKey"></param>
        private void SaveHinge(string matKey)
        {
            try
            {
                // The text boxes are copied back first so materialHinge holds their current text
                // when SaveHoles runs; swapping the order would save the text as it stood at load
                // time or at the last save.
                materialHinge.SiblingMat = txtSiblingMat.Text;
                materialHinge.QtyRule = txtQtyRule.Text;

                // Like SaveConnector, this ignores matKey and uses the object created by
                // LoadHinge.
                materialHinge.SaveHoles();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private int GetFirstRowVisible(DataGridViewRow row)
        {
            // The row is used only to reach its grid.
            DataGridView dataGridView = row.DataGridView;

            // Returns a column index, the column of the grid's first displayed cell, not a row;
            // FirstDisplayedCell is null when the grid shows no cells.
            return dataGridView.FirstDisplayedCell.ColumnIndex;
        }

        private void ReplaceKotneSponePrekrId(int updateId, int whereId, string where)
        {
            // The where text is appended as is, so it must start with a space and its own keyword;
            // e.g. updateId 7, whereId 3 and where " AND X" give "UPDATE MATHOLES SET MH_HOLE_ID =
            // 7 WHERE MH_HOLE_ID = 3 AND X".
            SqlFunc.ExecuteCmdSql("UPDATE MATHOLES SET MH_HOLE_ID = " + updateId + " WHERE MH_HOLE_ID = " + whereId + where);
        }

        private void dgvHingeHoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        private void dgvHingeKpnData_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike the other Delete handlers, this one does nothing when no material is
                // current.
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                if (e.KeyCode == Keys.Delete)
                {
                    DeleteSelectedRows(sender);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void picHinge_Paint(object sender, PaintEventArgs e)
        {
            MaterialsHelper.pictureBoxPaint(sender, e, txtMAT_MACKotneSpone);
        }

        private void dgvHingeKpnData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Three columns are handled by DataPropertyName: MatHinge and MatPlate open a
                // material lookup, Macro opens a path chooser, and double-clicks on any other
                // column are ignored.
                if (dgvHingeKpnData.Columns[e.ColumnIndex].DataPropertyName == "MatHinge")
                {
                    var row = (DataRowView)mATERIALSBindingSource.Current;

                    if (row == null)
                    {
                        return;
                    }

                    // Key.sKey receives the current material key before the lookup and is cleared
                    // once the using block ends, whether or not a value was chosen.
                    if (!string.IsNullOrEmpty(row["MAT_KEY"].ToString()))
                    {
                        Key.sKey = row["MAT_KEY"].ToString();
                    }

                    // The row comes from the grid's current cell rather than from e.RowIndex.
                    DataGridViewRow dataGridViewRow = dgvHingeKpnData.Rows[dgvHingeKpnData.CurrentCell.RowIndex];

                    // CellValue2.Value2 is set to the cell's existing value before the dialog
                    // opens.
                    CellValue2.Value2 = Convert.ToString(dataGridViewRow.Cells["KpnDataMatHinge"].Value);

                    using (FormLookup formLookup = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        // The lookup lists materials filtered to MAT_DRILL = 3, the same filter
                        // txtSiblingMat_Click uses; MatPlate uses 4.
                        formLookup.Filter = "MAT_DRILL = 3";
                        formLookup.SelectSQL = string.Empty;

                        if (formLookup.ShowDialog() == DialogResult.OK)
                        {
                            // The key returned by the lookup is written into the cell; on Cancel
                            // the cell keeps its old value and btnSave is not touched.
                            dataGridViewRow.Cells["KpnDataMatHinge"].Value = formLookup.KeyValue;

                            // Commits the grid's edit and then ends the currency manager's current
                            // edit, so the bound KpnData item receives the new value and not only
                            // the cell.
                            dgvHingeKpnData.CurrentRow.DataGridView.EndEdit();
                            dgvHingeKpnData.EndEdit();

                            CurrencyManager currencyManager = (CurrencyManager)dgvLiftHoles.BindingContext[dgvHingeKpnData.DataSource, dgvHingeKpnData.DataMember];
                            currencyManager.EndCurrentEdit();

                            // Moving the current cell one column away and back forces the grid to
                            // commit and redraw the edited cell. The branch picks the neighbour
                            // that is visible; if the edited column is the first, the index
                            // minus one can fall outside the row and throw.
                            if (dgvHingeKpnData.CurrentCell.ColumnIndex + 1 < dgvHingeKpnData.ColumnCount &&
                                dgvHingeKpnData.Columns[dgvHingeKpnData.CurrentCell.ColumnIndex + 1].Visible)
                            {
                                // Example: with the current cell in column 2 and column 3 visible,
                                // the cell moves to column 3 and back to column 2.
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                            }
                            else
                            {
                                // When the next column is missing or hidden, the nudge goes left
                                // and then right instead, ending on the same column.
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                            }

                            // The change is only in memory, so btnSave is enabled to let the user
                            // save it.
                            btnSave.Enabled = true;
                        }
                    }

                    // Reset after the dialog so the key does not carry over into a later lookup.
                    Key.sKey = string.Empty;
                }
                else if (dgvHingeKpnData.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    DataGridViewRow dataGridViewRow = dgvHingeKpnData.Rows[dgvHingeKpnData.CurrentCell.RowIndex];

                    // A temporary TextBox carries the current macro path into GetPath, which reads
                    // and updates a text box.
                    TextBox textBox = new TextBox();
                    textBox.Text = Convert.ToString(dgvHingeKpnData.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    MaterialsHelper.GetPath(textBox, btnSave);

                    // An empty result leaves the cell unchanged; otherwise the chosen path
                    // replaces it.
                    if (!string.IsNullOrEmpty(textBox.Text))
                    {
                        dataGridViewRow.Cells["KpnDataMacro"].Value = textBox.Text;
                    }

                    // Unlike the lookup branches, the commit and nudge run whether or not a new
                    // path was chosen.
                    dgvHingeKpnData.CurrentRow.DataGridView.EndEdit();
                    dgvHingeKpnData.EndEdit();

                    CurrencyManager currencyManager = (CurrencyManager)dgvLiftHoles.BindingContext[dgvHingeKpnData.DataSource, dgvHingeKpnData.DataMember];
                    currencyManager.EndCurrentEdit();

                    if (dgvHingeKpnData.CurrentCell.ColumnIndex + 1 < dgvHingeKpnData.ColumnCount && dgvHingeKpnData.Columns[dgvHingeKpnData.CurrentCell.ColumnIndex + 1].Visible)
                    {
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                    }
                    else
                    {
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                    }

                    // btnSave is enabled even when the path did not change.
                    btnSave.Enabled = true;
                }
                else if (dgvHingeKpnData.Columns[e.ColumnIndex].DataPropertyName == "MatPlate")
                {
                    var row = (DataRowView)mATERIALSBindingSource.Current;

                    if (row == null)
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(row["MAT_KEY"].ToString()))
                    {
                        Key.sKey = row["MAT_KEY"].ToString();
                    }

                    DataGridViewRow dataGridViewRow = dgvHingeKpnData.Rows[dgvHingeKpnData.CurrentCell.RowIndex];

                    // Same lookup sequence as the MatHinge branch, writing into KpnDataMatPlate.
                    CellValue2.Value2 = Convert.ToString(dataGridViewRow.Cells["KpnDataMatPlate"].Value);

                    using (FormLookup formLookup = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        // Plate materials are filtered with MAT_DRILL = 4, while hinge materials
                        // use 3.
                        formLookup.Filter = "MAT_DRILL = 4";
                        formLookup.SelectSQL = string.Empty;

                        if (formLookup.ShowDialog() == DialogResult.OK)
                        {
                            dataGridViewRow.Cells["KpnDataMatPlate"].Value = formLookup.KeyValue;

                            dgvHingeKpnData.CurrentRow.DataGridView.EndEdit();
                            dgvHingeKpnData.EndEdit();

                            CurrencyManager currencyManager = (CurrencyManager)dgvLiftHoles.BindingContext[dgvHingeKpnData.DataSource, dgvHingeKpnData.DataMember];
                            currencyManager.EndCurrentEdit();

                            if (dgvHingeKpnData.CurrentCell.ColumnIndex + 1 < dgvHingeKpnData.ColumnCount && dgvHingeKpnData.Columns[dgvHingeKpnData.CurrentCell.ColumnIndex + 1].Visible)
                            {
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                            }
                            else
                            {
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex - 1, dgvHingeKpnData.CurrentCell.RowIndex];
                                dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, dgvHingeKpnData.CurrentCell.RowIndex];
                            }

                            btnSave.Enabled = true;
                        }
                    }

                    // Cleared here as in the MatHinge branch.
                    Key.sKey = string.Empty;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvHingeKpnData_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only file drops are handled; other dragged data is ignored.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // DragEventArgs gives screen coordinates, so they are converted to grid client
                    // coordinates before the hit test.
                    Point point = dgvHingeKpnData.PointToClient(new Point(e.X, e.Y));
                    DataGridView.HitTestInfo hit_test = dgvHingeKpnData.HitTest(point.X, point.Y);
                    // The target column is found from the cell under the drop point; only the
                    // Macro column accepts the file.
                    DataGridViewColumn dataGridViewColumn = dgvHingeKpnData[hit_test.ColumnIndex, hit_test.RowIndex].OwningColumn;

                    if (dataGridViewColumn.DataPropertyName == "Macro")
                    {
                        string[] selectedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                        string selectedFile = string.Empty;

                        // Only the first dropped file is used; the others are ignored.
                        if (!string.IsNullOrEmpty(selectedFiles[0]))
                        {
                            selectedFile = selectedFiles[0].ToString();
                        }

                        // The check is a substring test on the lowercased extension: "A.MAC" gives
                        // ".mac" and passes, "A.txt" returns, and an empty name has an empty
                        // extension and returns.
                        if (!Path.GetExtension(selectedFile).ToLower().Contains("mac"))
                        {
                            return;
                        }

                        if (hit_test.ColumnIndex != -1 && hit_test.RowIndex != -1)
                        {
                            // The stored value is the file's path relative to
                            // Global.Params.MacPath, not the full path from the drop.
                            dgvHingeKpnData[hit_test.ColumnIndex, hit_test.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, selectedFile);
                        }

                        dgvHingeKpnData.EndEdit();

                        // Ending the current edit pushes the dropped path into the bound KpnData
                        // item, as in the double-click branches.
                        CurrencyManager currencyManager = (CurrencyManager)dgvLiftHoles.BindingContext[dgvHingeKpnData.DataSource, dgvHingeKpnData.DataMember];
                        currencyManager.EndCurrentEdit();

                        // The current cell moves one column left and back to the drop column,
                        // which makes the grid show the committed value.
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[hit_test.ColumnIndex - 1, hit_test.RowIndex];
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[dgvHingeKpnData.CurrentCell.ColumnIndex + 1, hit_test.RowIndex];

                        // The path is only in memory until saved, so btnSave is enabled.
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvHingeKpnData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // DepType cells are shown as text: a non-empty value is cast to int and compared with
            // the DepType members.
            if (dgvHingeKpnData.Columns[e.ColumnIndex].DataPropertyName == "DepType" && e.Value != null && e.Value.ToString() != "")
            {
                // Each of the three DepType values is shown as the string LangSupp returns for its
                // description key; any other number is shown unchanged.
                if ((int)e.Value == (int)DepType.OdRobaVrat)
                {
                    e.Value = LangSupp.Data.LoadString("OdRobaVrat.Description", "Od zadnjega roba vrat");
                }
                else if ((int)e.Value == (int)DepType.OdRobaStranice)
                {
                    e.Value = LangSupp.Data.LoadString("OdRobaStranice.Description", "Od roba stranice");
                }
                else if ((int)e.Value == (int)DepType.OdSprednjegaRobaVrat)
                {
                    e.Value = LangSupp.Data.LoadString("OdSprednjegaRobaVrat.Description", "Od sprednjega roba vrat");
                }
            }
        }

        /// <summary>
        /// Empty DataError handlers, as for the connector grids, keep the default error dialog from
        /// appearing.
        /// </summary>
        private void dgvHingeHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvHingeKpnData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvHingeHoles_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                // Same click-to-save sequence as the connector grids, but the save goes through
                // SaveHinge.
                var hit_test = dgvHingeHoles.HitTest(e.X, e.Y);

                if (hit_test.Type == DataGridViewHitTestType.Cell)
                {
                    int currentColumn = 0;
                    int currentRow = 0;

                    if (dgvHingeHoles.CurrentCell != null)
                    {
                        currentColumn = dgvHingeHoles.CurrentCell.ColumnIndex;
                        currentRow = dgvHingeHoles.CurrentCell.RowIndex;
                    }

                    dgvHingeHoles.EndEdit();
                    // SaveHinge also copies txtSiblingMat and txtQtyRule into the hinge object, so
                    // a cell click saves those text boxes too.
                    SaveHinge(row["MAT_KEY"].ToString());

                    if (dgvHingeHoles.CurrentCell != null)
                    {
                        dgvHingeHoles.CurrentCell = dgvHingeHoles[currentColumn, currentRow];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvHingeKpnData_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                var hit_test = dgvHingeKpnData.HitTest(e.X, e.Y);

                if (hit_test.Type == DataGridViewHitTestType.Cell)
                {
                    int currentColumn = 0;
                    int currentRow = 0;

                    if (dgvHingeKpnData.CurrentCell != null)
                    {
                        currentColumn = dgvHingeKpnData.CurrentCell.ColumnIndex;
                        currentRow = dgvHingeKpnData.CurrentCell.RowIndex;
                    }

                    dgvHingeKpnData.EndEdit();
                    // Saves the whole hinge, both hole lists and the two text values, and not only
                    // KpnList.
                    SaveHinge(row["MAT_KEY"].ToString());

                    if (dgvHingeKpnData.CurrentCell != null)
                    {
                        dgvHingeKpnData.CurrentCell = dgvHingeKpnData[currentColumn, currentRow];
                    }

                    btnSave.Enabled = false;
                }

                // HitTest reports column -1 for row headers and empty space, and such a click
                // turns MultiSelect back on.
                if (hit_test.ColumnIndex == -1)
                {
                    dgvHingeKpnData.MultiSelect = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvHingeKpnData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Convert.ToString turns a null cell into an empty string, so unlike the connector
                // rule this default also fills a null DepType cell.
                if (dgvHingeKpnData.Columns[e.ColumnIndex].DataPropertyName == "OffsetSide" &&
                    Convert.ToString(dgvHingeKpnData.Rows[e.RowIndex].Cells["KpnDataDepType"].Value) == "")
                {
                    // The DepType cell receives the enum's int value, which CellFormatting then
                    // shows as text.
                    dgvHingeKpnData.Rows[e.RowIndex].Cells["KpnDataDepType"].Value = (int)DepType.OdRobaVrat;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnCopyKotneSpone_Click(object sender, EventArgs e)
        {
            // Clears the clipboard, then stores the bound list itself under the format name
            // HingeHoles, which the paste handler looks for.
            Clipboard.Clear();
            Clipboard.SetData("HingeHoles", materialHinge.Holes);
        }

        private void btnCopyKotneSponePrekrivanje_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            // Same as the holes copy, but stores KpnList under the format name HingeKpnList.
            Clipboard.SetData("HingeKpnList", materialHinge.KpnList);
        }

        private void btnPasteKotneSpone_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsData("HingeHoles"))
                {
                    // The pasted list replaces materialHinge.Holes as a whole, and the grid is
                    // rebound to the new list so later edits and saves use it.
                    materialHinge.Holes = (BindingList<HingeHole>)Clipboard.GetData("HingeHoles");
                    dgvHingeHoles.DataSource = materialHinge.Holes;

                    // Pasted data is only in memory, so btnSave is enabled.
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                // The clipboard is cleared when reading or casting fails, so ContainsData is false
                // on the next paste attempt.
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnPasteKotneSponePrekrivanje_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsData("HingeKpnList"))
                {
                    // The KpnList paste works like the holes paste, using the other format name.
                    materialHinge.KpnList = (BindingList<KpnData>)Clipboard.GetData("HingeKpnList");
                    dgvHingeKpnData.DataSource = materialHinge.KpnList;

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void txtMAT_MACKotneSpone_TextChanged(object sender, EventArgs e)
        {
            // The text change invalidates pictureBox1KotneSpone so it redraws.
            pictureBox1KotneSpone.Invalidate();
        }

        private void txtMAT_MACKotneSpone_Click(object sender, EventArgs e)
        {
            // Unlike the other path buttons, this one does not invalidate a picture itself; a
            // repaint depends on the TextChanged handler firing if GetPath changes the text.
            MaterialsHelper.GetPath(txtMAT_MACKotneSpone, btnSave);
        }

        private void txtSiblingMat_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup pattern as the MatHinge cell, but the chosen key goes into
                // txtSiblingMat, which SaveHinge copies into materialHinge.SiblingMat.
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(row["MAT_KEY"].ToString()))
                {
                    Key.sKey = row["MAT_KEY"].ToString();
                }

                CellValue2.Value2 = txtSiblingMat.Text;

                using (FormLookup formLookup = new FormLookup(LookupTypes.LookupMaterials))
                {
                    // Uses the same MAT_DRILL = 3 filter as the MatHinge column.
                    formLookup.Filter = "MAT_DRILL = 3";
                    formLookup.SelectSQL = string.Empty;

                    if (formLookup.ShowDialog() == DialogResult.OK)
                    {
                        // Only an OK result changes the text and enables btnSave; on Cancel both
                        // stay as they were.
                        txtSiblingMat.Text = formLookup.KeyValue;

                        btnSave.Enabled = true;
                    }
                }

                Key.sKey = string.Empty;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        #endregion Kotne spone

        #region Mounting plate

        /// <summary>
        /// Загрузка данных
        /// </summary>
        /// <param name="matKey"></param>
        private void LoadMountingPlate(string matKey)
        {
            try
            {
                // Follows the same pattern as the connector area, with one hole list bound to
                // dgvMountingPlate.
                materialMountingPlate = new MaterialMountingPlate(matKey);

                dgvMountingPlate.DataSource = materialMountingPlate.Holes;
                dgvMountingPlate.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Сохранение данных
        /// </summary>
        /// <param name="matKey"></param>
        private void SaveMountingPlate(string matKey)
        {
            try
            {
                // Uses the object from LoadMountingPlate; matKey is not read.
                materialMountingPlate.SaveHoles();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void txtMountingPlateMacro_Button_Click(object sender, EventArgs e)
        {
            MaterialsHelper.GetPath(txtMountingPlateMacro, btnSave);
            picMountingPlate.Invalidate();
        }

        private void txtMountingPlateMacro_TextChanged(object sender, EventArgs e)
        {
            picMountingPlate.Invalidate();
        }

        private void btnCopyMountingPlate_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            // Copy and paste use the format name MountingPlateHoles, with the same clear, replace
            // and rebind steps as the hinge lists.
            Clipboard.SetData("MountingPlateHoles", materialMountingPlate.Holes);
        }

        private void btnPasteMountingPlate_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsData("MountingPlateHoles"))
                {
                    // Replaces the whole hole list and rebinds the grid so later saves write the
                    // pasted list.
                    materialMountingPlate.Holes = (BindingList<MountingHole>)Clipboard.GetData("MountingPlateHoles");
                    dgvMountingPlate.DataSource = materialMountingPlate.Holes;

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                // A failed paste clears the clipboard before the error is shown.
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMountingPlate_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                var row = (DataRowView)mATERIALSBindingSource.Current;

                if (row == null)
                {
                    return;
                }

                // Same click-to-save sequence as the other grids, saving the mounting plate holes.
                var hit_test = dgvMountingPlate.HitTest(e.X, e.Y);

                if (hit_test.Type == DataGridViewHitTestType.Cell)
                {
                    int currentColumn = 0;
                    int currentRow = 0;

                    if (dgvMountingPlate.CurrentCell != null)
                    {
                        currentColumn = dgvMountingPlate.CurrentCell.ColumnIndex;
                        currentRow = dgvMountingPlate.CurrentCell.RowIndex;
                    }

                    dgvMountingPlate.EndEdit();
                    // Every cell click saves the mounting plate immediately and then disables
                    // btnSave.
                    SaveMountingPlate(row["MAT_KEY"].ToString());

                    if (dgvMountingPlate.CurrentCell != null)
                    {
                        dgvMountingPlate.CurrentCell = dgvMountingPlate[currentColumn, currentRow];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMountingPlate_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvMountingPlate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete is routed to the shared DeleteSelectedRows with this grid as sender.
                DeleteSelectedRows(sender);
            }
        }

        private void picMountingPlate_Paint(object sender, PaintEventArgs e)
        {
            // Draws from the text of txtMountingPlateMacro, which its TextChanged handler
            // invalidates.
            MaterialsHelper.pictureBoxPaint(sender, e, txtMountingPlateMacro);
        }

        #endregion Mounting plate

        #region Handle

        private void picHandle_Paint(object sender, PaintEventArgs e)
        {
            // The handle area has no Load or Save here, only the macro path box and its preview.
            MaterialsHelper.pictureBoxPaint(sender, e, txtHandleMacro);
        }

        private void txtHandleMacro_Button_Click(object sender, EventArgs e)
        {
            // GetPath may change the text of txtHandleMacro and btnSave; picHandle is then
            // invalidated so it redraws.
            MaterialsHelper.GetPath(txtHandleMacro, btnSave);
            picHandle.Invalidate();
        }

        private void txtHandleMacro_TextChanged(object sender, EventArgs e)
        {
            // Any text change, typed or set by GetPath, triggers a redraw of picHandle.
            picHandle.Invalidate();
        }

        #endregion Handle
    }
}
