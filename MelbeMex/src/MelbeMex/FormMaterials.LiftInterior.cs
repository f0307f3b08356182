/*
 * Handles the material form's two hole grids and the clickable side shapes. The lift-holes grid
 * numbers its rows and fills its Macro and MatKey cells by double-click, file drop or lookup
 * dialog. It can also be copied, pasted or given blank rows. A click on a lift cell passes the
 * data to SaveLift and redraws the shapes from the '#'-separated tag text in txtLiftQuader, the
 * same text that clicking the shapes builds. LoadInterior binds a MaterialInterior to the interior
 * grid and controls, SaveInterior writes the control values back, and CheckdgvNotranjost compares
 * the requested hole count with the grid rows. btnSave.Enabled is switched on after each edit and
 * off after the click handler's SaveLift.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.PowerPacks;
using System.Drawing;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {

        #region Razsipanost

        /// <summary>
        /// Numbers the row headers as the localized prefix plus a 1-based index: with 3 grid rows,
        /// rows 0 and 1 get prefix+"1" and prefix+"2". The loop stops before the last row, which
        /// gets no label. The width is set inside the loop, so it only changes when at least one
        /// row is labeled.
        /// </summary>
        private void dgvLiftHoles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            string luknja = LangSupp.Data.LoadString("FormMaterials.Luknja", "Luknja");
            DataGridView dgv = sender as DataGridView;
            if (dgv != null)
                for (int i = 0; i < dgv.RowCount - 1; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = luknja + (i + 1).ToString();
                    dgv.RowHeadersWidth = 80;
                    dgv.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
        }


        private void dgvLiftHoles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Macro column: the cell text goes into a throwaway TextBox because
                // MaterialsHelper.GetPath works on a TextBox and the save button. A non-empty
                // result is written to LiftMacro of the current row; an empty one leaves the cell
                // as it was.
                if (dgvLiftHoles.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    DataGridViewRow dgvrow = dgvLiftHoles.Rows[dgvLiftHoles.CurrentCell.RowIndex];
                    TextBox txtPom = new TextBox();
                    txtPom.Text = Convert.ToString(dgvLiftHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    MaterialsHelper.GetPath(txtPom, btnSave);
                    if (!string.IsNullOrEmpty(txtPom.Text))
                        dgvrow.Cells["LiftMacro"].Value = txtPom.Text;
                    // Commits in two layers: EndEdit closes the grid's cell edit, then
                    // EndCurrentEdit on the CurrencyManager ends the edit on the bound list. This
                    // way the value reaches the data source before the current cell is moved.
                    dgvLiftHoles.CurrentRow.DataGridView.EndEdit();
                    dgvLiftHoles.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvLiftHoles.BindingContext[dgvLiftHoles.DataSource, dgvLiftHoles.DataMember];
                    cm.EndCurrentEdit();
                    // Checks the column to the right of the current cell; when there is none, it
                    // counts as not visible.
                    if (dgvLiftHoles.CurrentCell.ColumnIndex + 1 < dgvLiftHoles.ColumnCount && dgvLiftHoles.Columns[dgvLiftHoles.CurrentCell.ColumnIndex + 1].Visible)
                    {
                        // Moving the current cell to the neighbour and straight back makes the
                        // grid leave and re-enter the cell, which commits and repaints its value.
                        // The selection ends up where it started.
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex + 1, dgvLiftHoles.CurrentCell.RowIndex];
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex - 1, dgvLiftHoles.CurrentCell.RowIndex];
                    }
                    else
                    {
                        // With no visible column to the right, the round trip goes through the
                        // column on the left instead.
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex - 1, dgvLiftHoles.CurrentCell.RowIndex];
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex + 1, dgvLiftHoles.CurrentCell.RowIndex];
                    }
                }
                else if (dgvLiftHoles.Columns[e.ColumnIndex].DataPropertyName == "MatKey")
                {
                    // MatKey column: nothing happens without a current material row. Its MAT_KEY
                    // goes into Key.sKey and the row's current LiftMatKey into CellValue2.Value2
                    // before FormLookup opens. An empty MAT_KEY leaves Key.sKey as it was.
                    DataRowView drv = (DataRowView)this.mATERIALSBindingSource.Current;
                    if (drv == null)
                        return;

                    if (!string.IsNullOrEmpty(drv["MAT_KEY"].ToString()))
                        Key.sKey = drv["MAT_KEY"].ToString();

                    DataGridViewRow dgvrow = dgvLiftHoles.Rows[dgvLiftHoles.CurrentCell.RowIndex];
                    CellValue2.Value2 = Convert.ToString(dgvrow.Cells["LiftMatKey"].Value);
                    using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        f.LookUpSettings = "EEM_MAT_KEY";
                        f.SelectSQL = string.Empty;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Only an OK result changes the cell. The same commit and cell round
                            // trip as in the Macro branch follow, and the save button is enabled.
                            dgvrow.Cells["LiftMatKey"].Value = f.KeyValue;
                            dgvLiftHoles.CurrentRow.DataGridView.EndEdit();
                            dgvLiftHoles.EndEdit();
                            CurrencyManager cm = (CurrencyManager)dgvLiftHoles.BindingContext[dgvLiftHoles.DataSource, dgvLiftHoles.DataMember];
                            cm.EndCurrentEdit();
                            if (dgvLiftHoles.CurrentCell.ColumnIndex + 1 < dgvLiftHoles.ColumnCount && dgvLiftHoles.Columns[dgvLiftHoles.CurrentCell.ColumnIndex + 1].Visible)
                            {
                                dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex + 1, dgvLiftHoles.CurrentCell.RowIndex];
                                dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex - 1, dgvLiftHoles.CurrentCell.RowIndex];
                            }
                            else
                            {
                                dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex - 1, dgvLiftHoles.CurrentCell.RowIndex];
                                dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex + 1, dgvLiftHoles.CurrentCell.RowIndex];
                            }
                            btnSave.Enabled = true;
                        }
                    }
                    // Runs after the dialog closes, whichever button closed it. An exception
                    // inside the using block jumps to the catch and skips this reset.
                    Key.sKey = string.Empty;
                }
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops the DataGridView from showing its default
        /// error dialog, so values that fail to convert raise no message.
        /// </summary>
        private void dgvLiftHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// A click on a cell passes the grid's lift data to SaveLift for the current material and
        /// redraws the side shapes from txtLiftQuader. Clicks on headers or empty space do nothing.
        /// </summary>
        private void dgvLiftHoles_MouseClick(object sender, MouseEventArgs e)
        {

            try
            {
                DataRowView drv = (DataRowView)this.mATERIALSBindingSource.Current;
                if (drv == null)
                    return;

                DataGridView.HitTestInfo hit = dgvLiftHoles.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    // Remembers the current cell (or 0,0) so it can be restored after the save and
                    // redraw.
                    int col = 0;
                    int row = 0;
                    if (dgvLiftHoles.CurrentCell != null)
                    {
                        col = dgvLiftHoles.CurrentCell.ColumnIndex;
                        row = dgvLiftHoles.CurrentCell.RowIndex;
                    }
                    dgvLiftHoles.EndEdit();
                    // SetAllGray(true) makes every shape gray and visible, PrepareShapes then
                    // hides all but four, and SetShapes paints the listed tags red. Swapping the
                    // first two would let SetAllGray undo the hiding.
                    SaveLift(drv["MAT_KEY"].ToString());
                    SetAllGray(true);
                    PrepareShapes();
                    SetShapes(txtLiftQuader.Text);
                    // Puts the current cell back at the remembered position, but only if the grid
                    // still has a current cell.
                    if (dgvLiftHoles.CurrentCell != null)
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[col, row];
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void dgvLiftHoles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // After editing Dia, a row whose LiftType is null, DBNull or empty gets "S".
                // Convert.ToString turns null and DBNull into "", so all three cases match.
                if (dgvLiftHoles.Columns[e.ColumnIndex].DataPropertyName == "Dia" &&
                        Convert.ToString(dgvLiftHoles.Rows[e.RowIndex].Cells["LiftType"].Value) == "")
                {
                    dgvLiftHoles.Rows[e.RowIndex].Cells["LiftType"].Value = "S";
                }
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void dgvLiftHoles_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only file drops count. e.X and e.Y are screen coordinates, so they are converted
                // to grid client coordinates before hit testing.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Point p = dgvLiftHoles.PointToClient(new Point(e.X, e.Y));
                    DataGridView.HitTestInfo hit = dgvLiftHoles.HitTest(p.X, p.Y);
                    // The drop must land on a real cell (hit indexes are -1 over headers or empty
                    // area) in the Macro column.
                    if (hit.ColumnIndex != -1 && hit.RowIndex != -1 &&
                            dgvLiftHoles[hit.ColumnIndex, hit.RowIndex].OwningColumn.DataPropertyName == "Macro")
                    {
                        string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                        string f = string.Empty;
                        // Only the first dropped file is used. An empty first entry leaves f
                        // empty, whose extension "" fails the next check.
                        if (!string.IsNullOrEmpty(FileList[0]))
                            f = FileList[0].ToString();

                        // The test is a case-insensitive substring match on the extension, dot
                        // included. ".MAC" and ".macro" pass, while ".txt" returns without
                        // changing anything.
                        if (!Path.GetExtension(f).ToLower().Contains("mac")) return;

                        if (hit.ColumnIndex != -1 && hit.RowIndex != -1)
                            dgvLiftHoles[hit.ColumnIndex, hit.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, f);
                        dgvLiftHoles.EndEdit();
                        CurrencyManager cm = (CurrencyManager)dgvLiftHoles.BindingContext[dgvLiftHoles.DataSource, dgvLiftHoles.DataMember];
                        cm.EndCurrentEdit();
                        // Round trip through the left column and back to commit and repaint the
                        // dropped value.
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[hit.ColumnIndex - 1, hit.RowIndex];
                        dgvLiftHoles.CurrentCell = dgvLiftHoles[dgvLiftHoles.CurrentCell.ColumnIndex + 1, hit.RowIndex];
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void btnCopyLift_Click(object sender, EventArgs e)
        {
            // Clearing first removes any other clipboard formats, so the clipboard holds only the
            // LiftHoles entry with the current holes list.
            Clipboard.Clear();
            Clipboard.SetData("LiftHoles", materialLift.Holes);
        }

        private void btnPasteLift_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsData("LiftHoles"))
                {
                    // Pasting replaces the whole list and rebinds the grid to it; pasted holes are
                    // not merged with existing ones.
                    materialLift.Holes = (BindingList<LiftHole>)Clipboard.GetData("LiftHoles");
                    dgvLiftHoles.DataSource = materialLift.Holes;
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException SysEx)
            {
                // Clearing the clipboard on failure means the next paste finds no LiftHoles data
                // and does nothing.
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        #endregion Razsipanost

        /// <summary>
        /// Shared click handler for the side rectangles; it works on sender. A plain click starts a
        /// new selection, and exactly Ctrl adds to it (Ctrl+Shift counts as a plain click). Tags
        /// gather in sides as a '#'-joined list copied into txtLiftQuader: clicking tag 0, then
        /// Ctrl-clicking tag 4, gives "0#4", the format SetShapes reads.
        /// </summary>
        private void rectangleShape10_Click(object sender, EventArgs e)
        {
            if (Control.ModifierKeys != Keys.Control)
            {
                // SetAllGray(false) only recolors, so hidden shapes stay hidden.
                SetAllGray(false);
                sides = "";
            }
            ((RectangleShape)sender).FillColor = Color.Red;
            ((RectangleShape)sender).BringToFront();
            if (sides != "") sides = sides + "#";
            sides = sides + ((RectangleShape)sender).Tag.ToString();
            this.txtLiftQuader.Text = sides;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Paints every shape in every ShapeContainer on panelSides gray. visible=true also shows
        /// each one; visible=false leaves visibility unchanged. Each shape is cast with as and then
        /// used as a RectangleShape.
        /// </summary>
        private void SetAllGray(bool visible)
        {
            foreach (Control c in panelSides.Controls)
                if (c is ShapeContainer)
                    for (int i = 0; i < ((ShapeContainer)c).Shapes.Count; i++)
                    {
                        RectangleShape rsShape = ((ShapeContainer)c).Shapes[i] as RectangleShape;
                        rsShape.FillColor = Color.Gray;
                        if (visible) rsShape.Visible = true;
                    }
        }

        /// <summary>
        /// Makes the nine shVer shapes 12x12 squares on a 3x3 layout. The Le, Sr and De groups keep
        /// their Left or take 85 and 162; within each group, Zg, Sr and Sp keep their Top or take
        /// 89 and 170. Tags 0 to 8 number them group by group; SetShapes matches these tags.
        /// </summary>
        private void PrepareShapes()
        {
            shVerLeZg.Height = 12;
            shVerLeZg.Width = 12;
            shVerLeZg.Tag = 0;
            shVerLeSr.Height = 12;
            shVerLeSr.Width = 12;
            shVerLeSr.Top = 89;
            shVerLeSr.Tag = 1;
            shVerLeSp.Height = 12;
            shVerLeSp.Width = 12;
            shVerLeSp.Top = 170;
            shVerLeSp.Tag = 2;
            shVerSrZg.Height = 12;
            shVerSrZg.Width = 12;
            shVerSrZg.Left = 85;
            shVerSrZg.Tag = 3;
            shVerSrSr.Height = 12;
            shVerSrSr.Width = 12;
            shVerSrSr.Left = 85;
            shVerSrSr.Top = 89;
            shVerSrSr.Tag = 4;
            shVerSrSp.Height = 12;
            shVerSrSp.Width = 12;
            shVerSrSp.Top = 170;
            shVerSrSp.Left = 85;
            shVerSrSp.Tag = 5;
            shVerDeZg.Height = 12;
            shVerDeZg.Width = 12;
            shVerDeZg.Left = 162;
            shVerDeZg.Tag = 6;
            shVerDeSr.Height = 12;
            shVerDeSr.Width = 12;
            shVerDeSr.Left = 162;
            shVerDeSr.Top = 89;
            shVerDeSr.Tag = 7;
            shVerDeSp.Height = 12;
            shVerDeSp.Width = 12;
            shVerDeSp.Left = 162;
            shVerDeSp.Top = 170;
            shVerDeSp.Tag = 8;
            // Hides all nine shHor shapes and five shVer ones. Of the shapes named here, only
            // shVerLeZg, shVerLeSp, shVerDeZg and shVerDeSp (tags 0, 2, 6 and 8) keep their
            // visibility.
            shHorLeZg.Visible = false;
            shHorLeSr.Visible = false;
            shHorLeSp.Visible = false;
            shHorSrZg.Visible = false;
            shHorSrSr.Visible = false;
            shHorSrSp.Visible = false;
            shHorDeZg.Visible = false;
            shHorDeSr.Visible = false;
            shHorDeSp.Visible = false;
            shVerLeSr.Visible = false;
            shVerSrSp.Visible = false;
            shVerDeSr.Visible = false;
            shVerSrZg.Visible = false;
            shVerSrSr.Visible = false;
        }

        /// <summary>
        /// Splits the '#'-separated list. A shape whose Tag text is in it turns red and comes to
        /// the front; others turn gray, so "0#4" colors tags 0 and 4. An empty string gives one
        /// empty entry, so shapes with non-empty tags all go gray. Visibility is not touched.
        /// </summary>
        private void SetShapes(string MH_STR1)
        {
            List<string> Quads = null;
            Quads = MH_STR1.Split('#').ToList();
            if (Quads == null) return;
            foreach (Control c in panelSides.Controls)
                if (c is ShapeContainer)
                    for (int i = 0; i < ((ShapeContainer)c).Shapes.Count; i++)
                    {
                        RectangleShape rsShape = ((ShapeContainer)c).Shapes[i] as RectangleShape;
                        if (Quads.IndexOf(rsShape.Tag.ToString()) >= 0)
                        {
                            rsShape.FillColor = Color.Red;
                            rsShape.BringToFront();
                        }
                        else
                        {
                            rsShape.FillColor = Color.Gray;
                        }
                    }
        }

        private void btnLiftInsUp_Click(object sender, EventArgs e)
        {
            InsertLiftAboveBelow(InsertTypes.Above);
        }
        private void btnLiftInsDown_Click(object sender, EventArgs e)
        {
            InsertLiftAboveBelow(InsertTypes.Below);
        }
        /// <summary>
        /// Inserts a blank LiftHole above or below the current grid row by rebuilding the list and
        /// rebinding the grid. Returns early without a current material, when the grid has just one
        /// row, or without a current cell.
        /// </summary>
        private void InsertLiftAboveBelow(InsertTypes insertType)
        {
            try
            {
                DataRowView drv = (DataRowView)this.mATERIALSBindingSource.Current;
                if (drv == null) return;

                if (dgvLiftHoles.RowCount == 1) return;

                if (dgvLiftHoles.CurrentCell == null) return;

                int col = dgvLiftHoles.CurrentCell.ColumnIndex;
                int row = dgvLiftHoles.CurrentCell.RowIndex;

                // Copies holes in order, inserting a new one at the current row's index. Holes
                // A,B,C with row 1 give A,new,B,C for Above and A,B,new,C for Below. A row that
                // matches no hole index copies the list unchanged.
                BindingList<LiftHole> Holes = new BindingList<LiftHole>();
                int r = 0;
                foreach (LiftHole hole in materialLift.Holes)
                {
                    if (row == r)
                    {
                        if (insertType == InsertTypes.Above)
                        {
                            Holes.Add(new LiftHole());
                            Holes.Add(hole);
                        }
                        else if (insertType == InsertTypes.Below)
                        {
                            Holes.Add(hole);
                            Holes.Add(new LiftHole());
                        }
                    }
                    else
                        Holes.Add(hole);
                    r++;
                }
                // Clearing the old list leaves Holes intact, since Holes already holds its own
                // references to the same hole objects. The grid is then bound to the new list.
                materialLift.Holes.Clear();
                materialLift.Holes = Holes;
                dgvLiftHoles.DataSource = materialLift.Holes;
                // The new hole sits at row for Above and at row+1 for Below. That cell becomes
                // current and enters edit mode with its text selected through BeginEdit(true).
                if (insertType == InsertTypes.Above)
                {
                    if (dgvLiftHoles.CurrentCell != null)
                        dgvLiftHoles.CurrentCell = dgvLiftHoles.Rows[row].Cells[col];
                }
                else if (insertType == InsertTypes.Below)
                {
                    if (dgvLiftHoles.CurrentCell != null)
                        dgvLiftHoles.CurrentCell = dgvLiftHoles.Rows[row + 1].Cells[col];
                }
                dgvLiftHoles.BeginEdit(true);
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void LoadInterior(string matKey)
        {
            try
            {
                // If this constructor throws, materialInterior keeps its previous object and the
                // controls are left unchanged.
                this.materialInterior = new MaterialInterior(matKey);
                this.dgvInteriorHoles.DataSource = this.materialInterior.Holes;
                // Turning off sorting on every column keeps grid rows in the list's order, which
                // the numbered row headers follow.
                this.dgvInteriorHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
                // MultiSelect lets several rows be selected before the Delete key handler runs.
                this.dgvInteriorHoles.MultiSelect = true;
                this.txtMaterialInteriorHolesQtyPerPcs.Text = this.materialInterior.HolesQtyPerPcs.ToString();
                this.chbCanMirror.Checked = this.materialInterior.CanMirror;
                this.chkBehindBack.Checked = this.materialInterior.BehindBack;
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void SaveInterior(string matKey)
        {
            try
            {
                // Works on the materialInterior set by LoadInterior. The quantity text and the two
                // check boxes are copied onto it before SaveHoles is called.
                this.materialInterior.HolesQtyPerPcs = MtConvert.StrToInt(this.txtMaterialInteriorHolesQtyPerPcs.Text);
                this.materialInterior.CanMirror = this.chbCanMirror.Checked;
                this.materialInterior.BehindBack = this.chkBehindBack.Checked;
                this.materialInterior.SaveHoles();
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        private void dgvInteriorHoles_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key passes the grid itself to DeleteSelectedRows.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows(sender);
            }
        }

        private void dgvInteriorHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Same numbering as the lift grid, but only when sender is a VellavikGridView, and the
        /// header width is scaled by Global.DpiRecalc(80).
        /// </summary>
        private void dgvInteriorHoles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            string hole = LangSupp.Data.LoadString("FormMaterials.Luknja", "Luknja");
            VellavikGridView dgv = sender as VellavikGridView;
            if (dgv != null)
                for (int i = 0; i < dgv.RowCount - 1; i++)
                {
                    dgv.Rows[i].HeaderCell.Value = hole + (i + 1).ToString();
                    dgv.RowHeadersWidth = Global.DpiRecalc(80);
                    dgv.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
        }

        private void dgvInteriorHoles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same as the lift grid's Macro branch, but writes InteriorMacro and always makes
                // the round trip through the left column.
                if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Macro")
                {
                    DataGridViewRow dgvrow = dgvInteriorHoles.Rows[dgvInteriorHoles.CurrentCell.RowIndex];
                    TextBox txtPom = new TextBox();
                    txtPom.Text = Convert.ToString(dgvInteriorHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    MaterialsHelper.GetPath(txtPom, btnSave);
                    if (!string.IsNullOrEmpty(txtPom.Text))
                        dgvrow.Cells["InteriorMacro"].Value = txtPom.Text;
                    dgvInteriorHoles.CurrentRow.DataGridView.EndEdit();
                    dgvInteriorHoles.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvInteriorHoles.BindingContext[dgvInteriorHoles.DataSource, dgvInteriorHoles.DataMember];
                    cm.EndCurrentEdit();
                    dgvInteriorHoles.CurrentCell = dgvInteriorHoles[dgvInteriorHoles.CurrentCell.ColumnIndex - 1, dgvInteriorHoles.CurrentCell.RowIndex];
                    dgvInteriorHoles.CurrentCell = dgvInteriorHoles[dgvInteriorHoles.CurrentCell.ColumnIndex + 1, dgvInteriorHoles.CurrentCell.RowIndex];
                }
                else if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Material")
                {
                    // CellValue2.Value2 is set only from a non-empty cell; otherwise it keeps its
                    // previous value. Unlike the lift lookup, this branch sets no Key.sKey or
                    // SelectSQL and clears CellValue2.Value2 once the dialog closes.
                    DataGridViewRow dgvrow = dgvInteriorHoles.Rows[dgvInteriorHoles.CurrentCell.RowIndex];
                    if (!string.IsNullOrEmpty(Convert.ToString(dgvrow.Cells["InteriorMaterial"].Value)))
                        CellValue2.Value2 = Convert.ToString(dgvrow.Cells["InteriorMaterial"].Value);
                    using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        f.LookUpSettings = "EEM_MAT_KEY";
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            dgvrow.Cells["InteriorMaterial"].Value = f.KeyValue;
                            // On OK the save button is enabled before the value is committed and
                            // the cell round trip repaints it.
                            btnSave.Enabled = true;
                            dgvInteriorHoles.CurrentRow.DataGridView.EndEdit();
                            dgvInteriorHoles.EndEdit();
                            CurrencyManager cm = (CurrencyManager)dgvInteriorHoles.BindingContext[dgvInteriorHoles.DataSource, dgvInteriorHoles.DataMember];
                            cm.EndCurrentEdit();
                            dgvInteriorHoles.CurrentCell = dgvInteriorHoles[dgvInteriorHoles.CurrentCell.ColumnIndex - 1, dgvInteriorHoles.CurrentCell.RowIndex];
                            dgvInteriorHoles.CurrentCell = dgvInteriorHoles[dgvInteriorHoles.CurrentCell.ColumnIndex + 1, dgvInteriorHoles.CurrentCell.RowIndex];
                        }
                        CellValue2.Value2 = string.Empty;
                    }
                }
            }
            catch (SystemException SysEx)
            {
                MessageBoxes.ShowErrorException(SysEx);
            }
        }

        /// <summary>
        /// Returns false when the requested holes per piece exceed the grid's row count. rows
        /// starts at -1, so it ends at Rows.Count - 1 and one row is not counted. Blank text counts
        /// as 0; non-numeric text makes Convert.ToInt32 throw, and this method does not catch it.
        /// For example, "5" with 4 grid rows compares 5 &gt; 3 and returns false.
        /// </summary>
        private bool CheckdgvNotranjost()
        {
            int rows = -1;
            foreach (DataGridViewRow row in this.dgvInteriorHoles.Rows)
            {
                rows++;
            }
            int g;
            if (this.txtMaterialInteriorHolesQtyPerPcs.Text.Trim() == "")
                g = 0;
            else
                g = Convert.ToInt32(this.txtMaterialInteriorHolesQtyPerPcs.Text.Trim());
            if (g > rows)
            {
                tabControlMaterials.SelectedTab.Name = "tabPageIzvrtine";
                // Puts focus on the quantity box so the value can be corrected before false is
                // returned.
                txtMaterialInteriorHolesQtyPerPcs.Focus();
                return false;
            }
            else
                return true;
        }
    }
}
