/*
 * Event handlers for the drawer and lock pages of the materials form. The drawer-variables grid
 * opens a floating list box, kept in the shared listBox field, that offers the float parameters of
 * the chosen Mtsx file that no row uses yet; picking one fills that row's name, description and
 * value cells. The available-length and front-holes grids accept dropped macro files or
 * double-click lookups into their material and macro cells, commit each edit through the grid and
 * its CurrencyManager, and enable btnSave. Clicking empty space in any of these three grids saves
 * through SaveDrive and disables btnSave again. Lock settings are copied between the controls and
 * the materialLock field, so LoadLock must run before SaveLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Xml.Serialization;
using System.ComponentModel;

using ElvoRix;
using AlsaZo;
using ElvoRix.MTpro;

using VelraLin;

using Keys = System.Windows.Forms.Keys;
using System.Data.SqlClient;

using MelbeMex;




namespace MelbeMex
{
    public partial class FormMaterials
    {
        #region Options

        #region Spremenljivk drive
        /// <summary>
        /// Lets the user pick the Mtsx file for the drawer; the text box it fills is later read by
        /// dgvDrawerVariables_CellMouseClick as a path under Global.Params.MtsxPath, and an empty
        /// value there turns the parameter list box off.
        /// </summary>
        private void txtMaterialDrawerMtsxElement_Button_Click(object sender, EventArgs e)
        {
            MaterialsHelper.GetPathMstx(txtMaterialDrawerMtsxElement, btnSave);
        }

        /// <summary>
        /// Builds and shows the parameter picker under the clicked cell, but only for the MH_STR1
        /// column. It loads the Mtsx file at path, keeps its non-reserved ParFloat parameters, and
        /// drops any name already entered in that column, so each parameter can be chosen for at
        /// most one row. The list is bound to a DataTable, and listBox_Click reads that table back
        /// when the user picks an entry.
        /// </summary>
        private void dgvTabSpremenljivk_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e, string path)
        {
            if (dgvDrawerVariables.Columns[dgvDrawerVariables.CurrentCell.ColumnIndex].DataPropertyName == "dgvTabSpremenljivk_MH_STR1")
            {
                // Marks the current cell as changed before the list is built.
                dgvDrawerVariables.NotifyCurrentCellDirty(true);

                // Collects every name already in MH_STR1, skipping the new-row placeholder and
                // blank cells; the current row's own name is counted too.
                List<string> usedParameter = new List<string>();

                foreach (DataGridViewRow row in dgvDrawerVariables.Rows)
                {
                    if (!row.IsNewRow && !string.IsNullOrEmpty(Convert.ToString(row.Cells["dgvTabSpremenljivk_MH_STR1"].Value)))
                    {
                        usedParameter.Add(Convert.ToString(row.Cells["dgvTabSpremenljivk_MH_STR1"].Value));
                    }
                }

                // If path is already absolute, Path.Combine returns it unchanged, so both relative
                // and full paths reach Mtsx.Create; a null result leaves the grid without a list.
                Mtsx usedMtsx = Mtsx.Create(Path.Combine(Global.Params.MtsxPath, path));

                List<Parameter> parameters;

                if (usedMtsx != null)
                {
                    parameters = (from p in usedMtsx.NodeData.Parameters.Where(p => !p.Reserved && p is ParFloat) where !usedParameter.Contains(p.Name) select p).ToList();

                    // Value holds the parameter name bound as ValueMember, Text the description
                    // shown to the user, and ParValue the number copied into MH_DOUBLE1 on
                    // selection.
                    DataTable t = new DataTable();

                    t.Columns.Add(new DataColumn("Value", typeof(string)));
                    t.Columns.Add(new DataColumn("Text", typeof(string)));
                    t.Columns.Add(new DataColumn("ParValue", typeof(decimal)));

                    // Any previous list box is hidden and the field is pointed at a fresh one, so
                    // only the newest list stays visible and receives the click handler below.
                    if (listBox != null) { listBox.Hide(); }
                    listBox = new ListBox();
                    // Hovering moves the selection with the pointer; see listBox_MouseMove.
                    listBox.MouseMove += listBox_MouseMove;
                    listBox.Hide();

                    // Widest description in pixels, measured with the list box font, so the list
                    // can grow wider than the cell when the text needs it.
                    int maxW = 0;

                    foreach (Parameter p in parameters)
                    {
                        DataRow row = t.NewRow();
                        row["Value"] = p.Name;
                        // The shown text comes from Global.MTproUserParamTable keyed by the
                        // parameter name, not from the Mtsx file.
                        row["Text"] = Global.MTproUserParamTable[p.Name].Description;
                        row["ParValue"] = p.Value;
                        t.Rows.Add(row);

                        Graphics g = listBox.CreateGraphics();
                        int iw = Convert.ToInt32(g.MeasureString(row["Text"].ToString(), listBox.Font).Width);

                        if (iw > maxW)
                        {
                            maxW = iw;
                        }
                    }

                    // Visible part of the clicked cell in grid coordinates; the list is placed
                    // under its bottom edge.
                    Rectangle bounds = dgvDrawerVariables.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    // The list box is parented to the form rather than the grid and brought to the
                    // front so it can overlap other controls.
                    listBox.Parent = this;
                    listBox.BringToFront();
                    // Width is the larger of the widest text and the cell width, plus a DPI-scaled
                    // margin: a 180 px description in a 120 px cell gives 180 + DpiRecalc(23).
                    if (maxW > bounds.Width)
                    {
                        listBox.Width = maxW + Global.DpiRecalc(23);
                    }
                    else
                    {
                        listBox.Width = bounds.Width + Global.DpiRecalc(23);
                    }
                    // Left and top add fixed DPI-scaled offsets to the cell bounds, which are
                    // relative to the grid, to place the list in form coordinates.
                    listBox.Left = Global.DpiRecalc(13) + bounds.Left;
                    listBox.Top = Global.DpiRecalc(608) + bounds.Top + bounds.Height;
                    // The anonymous handler captures this call's table t, so listBox_Click can
                    // look up ParValue for the row the user picks.
                    listBox.Click += delegate(object sender2, EventArgs e2) { listBox_Click(sender2, e2, t); };
                    listBox.DataSource = t;
                    listBox.ValueMember = "Value";
                    listBox.DisplayMember = "Text";

                    // Height rule: 15 or more items get a fixed 210 px with scrolling, 1 to 14
                    // items get one spare row (5 items give ItemHeight × 6), and an empty list
                    // still shows two rows.
                    if (listBox.Items.Count >= 15)
                    {
                        listBox.Height = 210;
                    }
                    else
                    {
                        if (listBox.Items.Count > 0)
                        {
                            listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
                        }
                        else
                        {
                            listBox.Height = listBox.ItemHeight * (2);
                        }
                    }

                    string text = string.Empty;
                    // A null cell value is read as empty text, so nothing is preselected.
                    if (!string.IsNullOrEmpty(Convert.ToString(dgvDrawerVariables.CurrentCell.Value)))
                    {
                        text = Convert.ToString(dgvDrawerVariables.CurrentCell.Value);
                    }

                    // Preselects the entry matching the cell's current text; this is done after
                    // DataSource is set, because SelectedValue needs the bound items.
                    if (listBox.Items.Count > 0 && !string.IsNullOrEmpty(text))
                    {
                        listBox.SelectedValue = text;
                    }

                    listBox.Show();
                }
            }
        }

        /// <summary>
        /// Entering any cell of the variables grid hides the picker, so it never stays open over a
        /// different cell.
        /// </summary>
        private void dgvTabSpremenljivk_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (listBox != null) { listBox.Hide(); }
        }

        /// <summary>
        /// Applies the picked parameter to the row that holds the current cell: the name goes into
        /// the clicked cell, the description into UP_DESC and the parameter's value into
        /// MH_DOUBLE1, after which focus moves to that value cell for editing.
        /// </summary>
        private void listBox_Click(object sender, EventArgs e, DataTable dataTable)
        {
            // A click that lands below the last item leaves no selection (see listBox_MouseMove),
            // and then nothing is written.
            if (listBox.SelectedValue == null) { return; }

            dgvDrawerVariables.CurrentCell.Value = listBox.SelectedValue;
            dgvDrawerVariables.Rows[dgvDrawerVariables.CurrentCell.RowIndex].Cells["dgvTabSpremenljivk_UP_DESC"].Value = listBox.GetItemText(listBox.SelectedItem);

            // Looks up the picked name in the table captured when the list was built; only the
            // first matching row's ParValue is used.
            DataRow[] dataRow = dataTable.Select("Value = " + listBox.SelectedValue.ToString().Quoted());

            if (dataRow != null && dataRow.Length > 0)
            {
                dgvDrawerVariables.Rows[dgvDrawerVariables.CurrentCell.RowIndex].Cells["dgvTabSpremenljivk_MH_DOUBLE1"].Value = dataRow[0]["ParValue"].ToString();
            }

            dgvDrawerVariables.Focus();
            // Moving the current cell to MH_DOUBLE1 in the same row must come after the writes
            // above, which all rely on CurrentCell.RowIndex.
            dgvDrawerVariables.CurrentCell = dgvDrawerVariables["dgvTabSpremenljivk_MH_DOUBLE1", dgvDrawerVariables.CurrentCell.RowIndex];

            listBox.Hide();

            // The grid now differs from what was saved, so saving is enabled.
            btnSave.Enabled = true;
        }

        /// <summary>
        /// IndexFromPoint returns ListBox.NoMatches (-1) when the pointer is not over an item, and
        /// setting that index clears the selection.
        /// </summary>
        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            listBox.SelectedIndex = listBox.IndexFromPoint(e.Location);
        }

        /// <summary>
        /// Column index -1 is the row header; those clicks are ignored. The picker is only offered
        /// once an Mtsx path has been entered, and any SystemException from loading the file is
        /// shown to the user instead of propagating.
        /// </summary>
        private void dgvDrawerVariables_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1) { return; }

            try
            {
                if (!string.IsNullOrEmpty(txtMaterialDrawerMtsxElement.Text.Trim()))
                {
                    dgvTabSpremenljivk_CellMouseClick(sender, e, txtMaterialDrawerMtsxElement.Text);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete removes variables rows through DeleteTabSpremenljivk for the current material;
        /// without a current material the key is ignored.
        /// </summary>
        private void dgvDrawerVariables_KeyDown(object sender, KeyEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
            if (dataRowView == null) { return; }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteTabSpremenljivk(dataRowView["MAT_KEY"].ToString());
            }
        }

        /// <summary>
        /// A click on empty grid area (hit type None) counts as "done editing": the pending edit is
        /// committed, drive data is saved for the current material and btnSave is turned off. The
        /// current cell position is recorded first and restored afterward, with (0, 0) as the
        /// fallback when there was no current cell.
        /// </summary>
        private void dgvDrawerVariables_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
                if (dataRowView == null) { return; }

                DataGridView.HitTestInfo hitTest = dgvDrawerVariables.HitTest(e.X, e.Y);

                if (hitTest.Type == DataGridViewHitTestType.None)
                {
                    int columnIndex = 0;
                    int rowIndex = 0;

                    if (dgvDrawerVariables.CurrentCell != null)
                    {
                        columnIndex = dgvDrawerVariables.CurrentCell.ColumnIndex;
                        rowIndex = dgvDrawerVariables.CurrentCell.RowIndex;
                    }

                    dgvDrawerVariables.EndEdit();
                    SaveDrive(dataRowView["MAT_KEY"].ToString());

                    if (dgvDrawerVariables.CurrentCell != null)
                    {
                        // Restores the cell that was current before saving; this is only done if
                        // the grid still has a current cell after SaveDrive.
                        dgvDrawerVariables.CurrentCell = dgvDrawerVariables[columnIndex, rowIndex];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region Premiki drawer
        /// <summary>
        /// Accepts a file dropped onto a Macro cell. Only the first dropped file is used, and only
        /// if its extension contains "mac" in any case, so ".MAC" is accepted and ".txt" is
        /// ignored. The stored value is the path made relative to Global.Params.MacPath.
        /// </summary>
        private void dgvDrawerAvailabelLen_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Drag coordinates are in screen space and must be converted to grid client
                    // space before hit testing.
                    Point p = dgvDrawerAvailableLen.PointToClient(new Point(e.X, e.Y));

                    DataGridView.HitTestInfo hitTest = dgvDrawerAvailableLen.HitTest(p.X, p.Y);

                    if (dgvDrawerAvailableLen[hitTest.ColumnIndex, hitTest.RowIndex].OwningColumn.DataPropertyName == "Macro")
                    {
                        string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                        string fileName = string.Empty;

                        if (!string.IsNullOrEmpty(fileNames[0])) { fileName = fileNames[0].ToString(); }

                        if (!Path.GetExtension(fileName).ToLower().Contains("mac"))
                        {
                            return;
                        }

                        if (hitTest.ColumnIndex != -1 && hitTest.RowIndex != -1)
                        {
                            dgvDrawerAvailableLen[hitTest.ColumnIndex, hitTest.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, fileName);
                        }

                        // EndEdit commits the cell to the grid, and EndCurrentEdit on the
                        // CurrencyManager then pushes the row into the bound data source.
                        dgvDrawerAvailableLen.EndEdit();

                        CurrencyManager currencymanager1 = (CurrencyManager)dgvDrawerAvailableLen.BindingContext[dgvDrawerAvailableLen.DataSource, dgvDrawerAvailableLen.DataMember];
                        currencymanager1.EndCurrentEdit();

                        // Leave in!
                        dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[hitTest.ColumnIndex - 1, hitTest.RowIndex];
                        dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[dgvDrawerAvailableLen.CurrentCell.ColumnIndex + 1, hitTest.RowIndex];
                        // The edit is only in the bound data at this point, so saving is enabled.
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete removes the selected length rows through DeleteSelectedRows.
        /// </summary>
        private void dgvDrawerAvailableLen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        /// <summary>
        /// Double-clicking a MaterialDrive, MaterialTipon or MaterialSide cell opens the materials
        /// lookup dialog; on OK the chosen key replaces that cell. Double-clicking the Macro cell
        /// opens the path chooser instead. Both branches commit through the grid and its
        /// CurrencyManager and enable btnSave.
        /// </summary>
        private void dgvDrawerAvailableLen_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialDrive" ||
                    dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialTipon" ||
                    dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialSide")
                {
                    DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
                    if (dataRowView == null) { return; }

                    // Key.sKey carries the current material key while the dialog is open and is
                    // reset to empty after the dialog closes, whether or not OK was chosen; an
                    // empty MAT_KEY leaves it unchanged.
                    if (!string.IsNullOrEmpty(dataRowView["MAT_KEY"].ToString()))
                    {
                        Key.sKey = dataRowView["MAT_KEY"].ToString();
                    }

                    DataGridViewRow cells = dgvDrawerAvailableLen.Rows[dgvDrawerAvailableLen.CurrentCell.RowIndex];

                    // The clicked cell's current value is stored in CellValue2.Value2 before the
                    // dialog opens.
                    if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialDrive")
                    {
                        CellValue2.Value2 = Convert.ToString(cells.Cells["AvailableLenMaterialDrive"].Value);
                    }
                    else if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialTipon")
                    {
                        CellValue2.Value2 = Convert.ToString(cells.Cells["AvailableLenMaterialTipon"].Value);
                    }
                    else if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialSide")
                    {
                        CellValue2.Value2 = Convert.ToString(cells.Cells["AvailableLenMaterialSide"].Value);
                    }

                    using (FormLookup ffLookup = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        // The lookup is set up with the EEM_MAT_KEY settings and an empty
                        // SelectSQL.
                        ffLookup.LookUpSettings = "EEM_MAT_KEY";
                        ffLookup.SelectSQL = string.Empty;
                        if (ffLookup.ShowDialog() == DialogResult.OK)
                        {
                            if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialDrive")
                            {
                                cells.Cells["AvailableLenMaterialDrive"].Value = ffLookup.KeyValue;
                            }
                            else if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialTipon")
                            {
                                cells.Cells["AvailableLenMaterialTipon"].Value = ffLookup.KeyValue;
                            }
                            else if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "MaterialSide")
                            {
                                cells.Cells["AvailableLenMaterialSide"].Value = ffLookup.KeyValue;
                            }

                            // Writes back only happen after OK; Cancel leaves the row and btnSave
                            // unchanged.
                            dgvDrawerAvailableLen.CurrentRow.DataGridView.EndEdit();
                            dgvDrawerAvailableLen.EndEdit();
                            CurrencyManager currencymanager1 = (CurrencyManager)dgvDrawerAvailableLen.BindingContext[dgvDrawerAvailableLen.DataSource, dgvDrawerAvailableLen.DataMember];
                            currencymanager1.EndCurrentEdit();

                            // Leave in!
                            dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[dgvDrawerAvailableLen.CurrentCell.ColumnIndex - 1, dgvDrawerAvailableLen.CurrentCell.RowIndex];
                            dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[dgvDrawerAvailableLen.CurrentCell.ColumnIndex + 1, dgvDrawerAvailableLen.CurrentCell.RowIndex];
                            btnSave.Enabled = true;
                        }
                    }
                    Key.sKey = string.Empty;
                }
                else if (dgvDrawerAvailableLen.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    DataGridViewRow cells = dgvDrawerAvailableLen.Rows[dgvDrawerAvailableLen.CurrentCell.RowIndex];

                    // A temporary TextBox carries the cell value into MaterialsHelper.GetPath,
                    // which works on text boxes, and carries the chosen path back.
                    TextBox textBox = new TextBox();
                    textBox.Text = Convert.ToString(dgvDrawerAvailableLen.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    MaterialsHelper.GetPath(textBox, btnSave);

                    // An empty result leaves the existing macro path in place, but the edit is
                    // still committed and saving is still enabled below.
                    if (!string.IsNullOrEmpty(textBox.Text))
                    {
                        cells.Cells["AvailableLenMacro"].Value = textBox.Text;
                    }

                    dgvDrawerAvailableLen.CurrentRow.DataGridView.EndEdit();
                    dgvDrawerAvailableLen.EndEdit();
                    CurrencyManager currencymanager1 = (CurrencyManager)dgvDrawerAvailableLen.BindingContext[dgvDrawerAvailableLen.DataSource, dgvDrawerAvailableLen.DataMember];
                    currencymanager1.EndCurrentEdit();
                    // Leave in!
                    dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[dgvDrawerAvailableLen.CurrentCell.ColumnIndex - 1, dgvDrawerAvailableLen.CurrentCell.RowIndex];
                    dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[dgvDrawerAvailableLen.CurrentCell.ColumnIndex + 1, dgvDrawerAvailableLen.CurrentCell.RowIndex];

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops DataGridView from showing its default error
        /// dialog for cell values that fail conversion; the bad value is not reported.
        /// </summary>
        private void dgvDrawerAvailableLen_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Works like dgvDrawerVariables_MouseClick, but for the available-length grid: a click on
        /// empty space commits the edit, saves drive data, restores the current cell and disables
        /// btnSave.
        /// </summary>
        private void dgvDrawerAvailableLen_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
                if (dataRowView == null) { return; }

                DataGridView.HitTestInfo hitTest = dgvDrawerAvailableLen.HitTest(e.X, e.Y);

                if (hitTest.Type == DataGridViewHitTestType.None)
                {
                    int columnIndex = 0;
                    int rowIndex = 0;

                    if (dgvDrawerAvailableLen.CurrentCell != null)
                    {
                        columnIndex = dgvDrawerAvailableLen.CurrentCell.ColumnIndex;
                        rowIndex = dgvDrawerAvailableLen.CurrentCell.RowIndex;
                    }

                    dgvDrawerAvailableLen.EndEdit();
                    SaveDrive(dataRowView["MAT_KEY"].ToString());

                    if (dgvDrawerAvailableLen.CurrentCell != null)
                    {
                        dgvDrawerAvailableLen.CurrentCell = dgvDrawerAvailableLen[columnIndex, rowIndex];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region Odprtine drawer
        /// <summary>
        /// Same drop handling as the available-length grid, for the front-holes Macro column: only
        /// the first dropped file, only if its extension contains "mac", stored relative to
        /// Global.Params.MacPath.
        /// </summary>
        private void dgvDrawerFrontHoles_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Point p = dgvDrawerFrontHoles.PointToClient(new Point(e.X, e.Y));

                    DataGridView.HitTestInfo hitTest = dgvDrawerFrontHoles.HitTest(p.X, p.Y);

                    if (dgvDrawerFrontHoles[hitTest.ColumnIndex, hitTest.RowIndex].OwningColumn.DataPropertyName == "Macro")
                    {
                        string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                        string fileName = string.Empty;

                        if (!string.IsNullOrEmpty(fileNames[0])) { fileName = fileNames[0].ToString(); }

                        if (!Path.GetExtension(fileName).ToLower().Contains("mac"))
                        {
                            return;
                        }

                        if (hitTest.ColumnIndex != -1 && hitTest.RowIndex != -1)
                        {
                            dgvDrawerFrontHoles[hitTest.ColumnIndex, hitTest.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, fileName);
                        }

                        // Commits the cell, then ends the current edit on the CurrencyManager for
                        // the front-holes data source so the dropped path reaches the bound rows.
                        dgvDrawerFrontHoles.EndEdit();

                        CurrencyManager currencymanager1 = (CurrencyManager)dgvLiftHoles.BindingContext[dgvDrawerFrontHoles.DataSource, dgvDrawerFrontHoles.DataMember];
                        currencymanager1.EndCurrentEdit();

                        // Leave in!
                        dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[hitTest.ColumnIndex - 1, hitTest.RowIndex];
                        dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[dgvDrawerFrontHoles.CurrentCell.ColumnIndex + 1, hitTest.RowIndex];
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete removes the selected front-hole rows through DeleteSelectedRows.
        /// </summary>
        private void dgvDrawerFrontHoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        /// <summary>
        /// Double-clicking a Material or Material2 cell opens the materials lookup with the current
        /// material key in Key.sKey and the cell value in CellValue2.Value2, and writes the chosen
        /// key back on OK. Double-clicking a Macro cell opens the path chooser. Each branch commits
        /// through the grid and CurrencyManager and enables btnSave.
        /// </summary>
        private void dgvDrawerFrontHoles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material" ||
                    dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material2")
                {
                    DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
                    if (dataRowView == null) { return; }

                    if (!string.IsNullOrEmpty(dataRowView["MAT_KEY"].ToString()))
                    {
                        Key.sKey = dataRowView["MAT_KEY"].ToString();
                    }

                    DataGridViewRow cells = dgvDrawerFrontHoles.Rows[dgvDrawerFrontHoles.CurrentCell.RowIndex];

                    if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material")
                    {
                        CellValue2.Value2 = Convert.ToString(cells.Cells["FrontHoleMaterial"].Value);
                    }
                    else if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material2")
                    {
                        CellValue2.Value2 = Convert.ToString(cells.Cells["FrontHoleMaterial2"].Value);
                    }

                    using (FormLookup ffLookup = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        ffLookup.LookUpSettings = "EEM_MAT_KEY";
                        ffLookup.SelectSQL = string.Empty;
                        if (ffLookup.ShowDialog() == DialogResult.OK)
                        {
                            if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material")
                            {
                                cells.Cells["FrontHoleMaterial"].Value = ffLookup.KeyValue;
                            }
                            else if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Material2")
                            {
                                cells.Cells["FrontHoleMaterial2"].Value = ffLookup.KeyValue;
                            }

                            dgvDrawerFrontHoles.CurrentRow.DataGridView.EndEdit();
                            dgvDrawerFrontHoles.EndEdit();
                            CurrencyManager currencymanager1 = (CurrencyManager)dgvDrawerFrontHoles.BindingContext[dgvDrawerFrontHoles.DataSource, dgvDrawerFrontHoles.DataMember];
                            currencymanager1.EndCurrentEdit();
                            // Leave in!
                            dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[dgvDrawerFrontHoles.CurrentCell.ColumnIndex - 1, dgvDrawerFrontHoles.CurrentCell.RowIndex];
                            dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[dgvDrawerFrontHoles.CurrentCell.ColumnIndex + 1, dgvDrawerFrontHoles.CurrentCell.RowIndex];

                            btnSave.Enabled = true;
                        }
                    }
                    // Cleared after the dialog closes so the material key does not carry over into
                    // lookups opened from elsewhere.
                    Key.sKey = string.Empty;
                }
                else if (dgvDrawerFrontHoles.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    DataGridViewRow cells = dgvDrawerFrontHoles.Rows[dgvDrawerFrontHoles.CurrentCell.RowIndex];

                    TextBox textBox = new TextBox();
                    textBox.Text = Convert.ToString(dgvDrawerFrontHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    // The temporary TextBox holds the cell's current path going in and the chosen
                    // path coming out; an empty result leaves the cell unchanged.
                    MaterialsHelper.GetPath(textBox, btnSave);

                    if (!string.IsNullOrEmpty(textBox.Text))
                    {
                        cells.Cells["FrontHoleMacro"].Value = textBox.Text;
                    }

                    dgvDrawerFrontHoles.CurrentRow.DataGridView.EndEdit();
                    dgvDrawerFrontHoles.EndEdit();
                    CurrencyManager currencymanager1 = (CurrencyManager)dgvDrawerFrontHoles.BindingContext[dgvDrawerFrontHoles.DataSource, dgvDrawerFrontHoles.DataMember];
                    currencymanager1.EndCurrentEdit();
                    // Leave in!
                    dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[dgvDrawerFrontHoles.CurrentCell.ColumnIndex - 1, dgvDrawerFrontHoles.CurrentCell.RowIndex];
                    dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[dgvDrawerFrontHoles.CurrentCell.ColumnIndex + 1, dgvDrawerFrontHoles.CurrentCell.RowIndex];

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// An empty DataError handler suppresses the grid's default error dialog for this grid.
        /// </summary>
        private void dgvDrawerFrontHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// A click on empty front-holes grid space commits the edit, saves through SaveDrive for
        /// the current material, restores the current cell and disables btnSave.
        /// </summary>
        private void dgvDrawerFrontHoles_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)mATERIALSBindingSource.Current;
                if (dataRowView == null) { return; }

                DataGridView.HitTestInfo hitTest = dgvDrawerFrontHoles.HitTest(e.X, e.Y);

                if (hitTest.Type == DataGridViewHitTestType.None)
                {
                    int columnIndex = 0;
                    int rowIndex = 0;

                    if (dgvDrawerFrontHoles.CurrentCell != null)
                    {
                        columnIndex = dgvDrawerFrontHoles.CurrentCell.ColumnIndex;
                        rowIndex = dgvDrawerFrontHoles.CurrentCell.RowIndex;
                    }

                    dgvDrawerFrontHoles.EndEdit();
                    SaveDrive(dataRowView["MAT_KEY"].ToString());

                    if (dgvDrawerFrontHoles.CurrentCell != null)
                    {
                        dgvDrawerFrontHoles.CurrentCell = dgvDrawerFrontHoles[columnIndex, rowIndex];
                    }

                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region Fronta drawer
        /// <summary>
        /// Present only to suppress the default DataError dialog of the front-variables grid.
        /// </summary>
        private void dgvDrawerFrontVariables_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Each button below replaces its text box with whatever LookupMaterials returns for the
        /// current text.
        /// </summary>
        private void txtMaterialDrawerInnFrontHolder_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerInnFrontHolder.Text = LookupMaterials(txtMaterialDrawerInnFrontHolder.Text);
        }

        private void txtMaterialDrawerBackHolder_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerBackHolder.Text = LookupMaterials(txtMaterialDrawerBackHolder.Text);
        }

        private void txtMaterialDrawerLockingDevice_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerLockingDevice.Text = LookupMaterials(txtMaterialDrawerLockingDevice.Text);
        }

        private void txtMaterialDrawerMotion_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerMotion.Text = LookupMaterials(txtMaterialDrawerMotion.Text);
        }

        private void txtMaterialDrawerTraverseRailing_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerTraverseRailing.Text = LookupMaterials(txtMaterialDrawerTraverseRailing.Text);
        }

        private void txtMaterialDrawerInnFrontSide_Button_Click(object sender, EventArgs e)
        {
            txtMaterialDrawerInnFrontSide.Text = LookupMaterials(txtMaterialDrawerInnFrontSide.Text);
        }
        #endregion

        #region Lacinator
        /// <summary>
        /// The silencer preview is drawn by MaterialsHelper.pictureBoxPaint from the macro path in
        /// txtSilencerMacro, so the picture follows that text box.
        /// </summary>
        private void picSilencer_Paint(object sender, PaintEventArgs e)
        {
            MaterialsHelper.pictureBoxPaint(sender, e, txtSilencerMacro);
        }

        private void txtSilencerMacro_Button_Click(object sender, EventArgs e)
        {
            // Repaints after the chooser closes even if the text did not change, since TextChanged
            // would not fire then.
            MaterialsHelper.GetPath(txtSilencerMacro, btnSave);
            picSilencer.Invalidate();
        }

        /// <summary>
        /// Any change to the macro path, typed or chosen, forces the preview to repaint.
        /// </summary>
        private void txtSilencerMacro_TextChanged(object sender, EventArgs e)
        {
            picSilencer.Invalidate();
        }
        #endregion

        #region Zaklep
        /// <summary>
        /// Creates the shared materialLock for matKey and shows its holes and settings. The holes
        /// list is bound to dgvLockHoles with sorting disabled on every column, and multi-select is
        /// turned on so Delete can remove several rows at once. SaveLock later writes back into the
        /// same instance, so this must run first.
        /// </summary>
        private void LoadLock(string matKey)
        {
            try
            {
                materialLock = new MaterialLock(matKey);
                dgvLockHoles.DataSource = materialLock.Holes;
                (from DataGridViewColumn c in dgvLockHoles.Columns select c).ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
                dgvLockHoles.MultiSelect = true;


                chbLockFromDoorEdge.Checked = materialLock.FromDoorEdge;
                txtLockBarElemKey.Text = materialLock.BarElemKey;
                txtLockBarMatKey.Text = materialLock.BarMatKey;
                txtLockPripiraElemKey.Text = materialLock.PripiraElemKey;
                cmbLockLockType.SelectedValue = materialLock.LockType;
                txtlLockOppositeLock.Text = materialLock.OppositeLock;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }
        // Save Material FROM FormMaterials
        private void SaveLock(string matKey)
        {
            // Copies the lock controls back into materialLock and persists its holes through
            // SaveHoles. The combo's SelectedValue is cast to LockTypes, so it must hold a lock
            // type; a failed cast or a missing materialLock raises a SystemException, which is
            // shown to the user.
            try
            {
                materialLock.FromDoorEdge = chbLockFromDoorEdge.Checked;
                materialLock.BarElemKey = txtLockBarElemKey.Text;
                materialLock.BarMatKey = txtLockBarMatKey.Text;
                materialLock.PripiraElemKey = txtLockPripiraElemKey.Text;
                materialLock.LockType = (LockTypes)cmbLockLockType.SelectedValue;
                materialLock.OppositeLock = txtlLockOppositeLock.Text;
                materialLock.SaveHoles();


            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete removes the selected lock holes through DeleteSelectedRows.
        /// </summary>
        private void dgvLockHoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        #endregion

        #endregion
    }
}
