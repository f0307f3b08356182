/*
 * Editing handlers for the materials form. They cover the colour fields of the current MATERIALS
 * row and two child grids, MATKTMKM3 and MATCONTI. Colour panels take a colour from a dialog, or
 * from RAL or NCS text, and store it as a signed ARGB integer in MAT_COL or MAT_COL2. Both grids
 * fill their material-key cells from a FormLookup dialog, opened by double-click or F9, and save
 * through table adapters. After each save or reload the grid's table is copied into
 * StoreDataTable. mATERIALSBindingSource.Current is the parent material for every operation.
 * btnSave and btnSaveMATKTMKM3 act as unsaved-change flags that key handlers set and saves clear.
 */
#region Imports - NameSpaces

using System;
using System.Data;
using VelraLin.LanguageSupport;
using VelraLin;
using System.Windows.Forms;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

#endregion

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {

        #region Panel color event

        /// <summary>
        /// Left-click on the second colour panel, or on its placeholder label, edits MAT_COL2 of
        /// the current material. When Global.Params.InMegaCAD is set, the stored colour seeds
        /// DoColourDlg. Outside it the standard ColorDialog is used, and Cancel leaves the value as
        /// it was. A left click with a current row always enables btnSave, even if nothing changed.
        /// </summary>
        private void panelMAT_COL2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Casting a null Current gives null, which the next line treats as nothing to
                // edit.
                var currentView = (DataRowView)mATERIALSBindingSource.Current;

                if (currentView == null) return;

                if (e.Button == MouseButtons.Left)
                {

                    if (Global.Params.InMegaCAD)
                    {
                        // The column holds the ARGB integer as text. For example, opaque red is
                        // stored as -65536 (0xFFFF0000), and Color.FromArgb turns it back into the
                        // same colour.
                        var color = Color.FromArgb(VelraLin.MtConvert.StrToInt(currentView["MAT_COL2"].ToString()));

                        color = AlsaZo.Megacad.Call.DoColourDlg(color);

                        // The label is built before the result is known but is only added to the
                        // panel in the no-colour branch.
                        var lbl = CreateLblCol2();

                        // A result equal to InvalidColor is treated as no colour: the panel
                        // returns to the default back colour with a "###" placeholder, and 0 is
                        // stored.
                        if (color == AlsaZo.Megacad.Call.InvalidColor())
                        {
                            // Clearing first removes any earlier placeholder, so repeated clicks
                            // never stack labels on the panel.
                            panelMAT_COL2.Controls.Clear();
                            panelMAT_COL2.BackColor = Control.DefaultBackColor;
                            lbl.BackColor = Control.DefaultBackColor;
                            lbl.Text = @"###";
                            lbl.ForeColor = Color.Black;
                            panelMAT_COL2.Controls.Add(lbl);
                            // 0 stands for no colour here; note that Color.FromArgb(0) is fully
                            // transparent black.
                            currentView["MAT_COL2"] = 0;
                        }
                        else
                        {
                            // Removing the placeholder label lets the panel's new back colour show
                            // through.
                            panelMAT_COL2.Controls.Clear();
                            panelMAT_COL2.BackColor = color;
                            currentView["MAT_COL2"] = color.ToArgb();
                        }
                    }
                    else
                    {
                        var dr = colorDialog1.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            currentView["MAT_COL2"] = colorDialog1.Color.ToArgb();
                            // The panel is repainted from the value just stored rather than from
                            // the dialog, so it shows exactly what the row holds.
                            panelMAT_COL2.BackColor = Color.FromArgb(VelraLin.MtConvert.StrToInt(currentView["MAT_COL2"].ToString()));
                        }
                    }

                    btnSave.Enabled = true;

                }
            }
            catch (SystemException ee)
            {
                // Only SystemException-derived errors are caught and shown; any other exception
                // reaches the event caller.
                MessageBoxes.ShowErrorException(ee);
            }
        }

        /// <summary>
        /// Lable color 2.
        /// </summary>
        /// <returns>Label.</returns>
        private Label CreateLblCol2()
        {
            // The label is sized to cover panelMAT_COL2. Its click is routed back to the panel
            // handler, so the colour dialog still opens when the placeholder hides the panel. The
            // handler ignores sender, so the label behaves like the panel.
            var label = new Label();
            label.Location = new Point(0, 0);
            label.Size = new Size(panelMAT_COL2.Width, panelMAT_COL2.Height);
            label.Margin = new Padding(3, 2, 3, 2);
            label.Cursor = Cursors.Hand;
            label.BorderStyle = BorderStyle.None;
            label.MouseClick += panelMAT_COL2_MouseClick;
            label.TextAlign = ContentAlignment.MiddleCenter;
            return label;
        }

        /// <summary>
        /// Label color.
        /// </summary>
        /// <returns>Label.</returns>
        private Label CreateLblCOL()
        {
            // This mirrors CreateLblCol2 for the first colour panel, wiring the label's click to
            // panelMAT_COL_MouseClick.
            var label = new Label();
            label.Location = new Point(0, 0);
            label.Margin = new Padding(3, 2, 3, 2);
            label.Size = new Size(panelMAT_COL.Width, panelMAT_COL.Height);
            label.Cursor = Cursors.Hand;
            label.BorderStyle = BorderStyle.None;
            label.MouseClick += panelMAT_COL_MouseClick;
            label.TextAlign = ContentAlignment.MiddleCenter;
            return label;
        }

        /// <summary>
        /// Applies the RAL number typed in txtMAT_COL_RAL to MAT_COL and its panel.
        /// </summary>
        private void RalCOL_Desc_Click(object sender, EventArgs e)
        {
            ColDescRal("MAT_COL", txtMAT_COL_RAL.Text, panelMAT_COL);
        }

        /// <summary>
        /// Applies the NCS notation typed in txtMAT_COL_NCS to MAT_COL and its panel.
        /// </summary>
        private void NcsCOL_Desc_Click(object sender, EventArgs e)
        {
            ColDescNcs("MAT_COL", txtMAT_COL_NCS.Text, panelMAT_COL);
        }

        /// <summary>
        /// The second-colour handlers read the same txtMAT_COL_RAL and txtMAT_COL_NCS boxes as the
        /// first-colour ones. They differ only in the column and panel they write to.
        /// </summary>
        private void RalCOL2_Desc_Click(object sender, EventArgs e)
        {
            ColDescRal("MAT_COL2", txtMAT_COL_RAL.Text, panelMAT_COL2);
        }

        private void NcsCOL2_Desc_Click(object sender, EventArgs e)
        {
            ColDescNcs("MAT_COL2", txtMAT_COL_NCS.Text, panelMAT_COL2);
        }

        /// <summary>
        /// Turns RAL text into a colour with RalCOL, paints the given panel, stores the ARGB value
        /// in column matCol of the current material and enables btnSave. Empty text or no current
        /// row changes nothing. Conversion errors are shown as a message and leave the row
        /// untouched.
        /// </summary>
        private void ColDescRal(string matCol, string desc, Panel panel)
        {
            try
            {
                var currentView = (DataRowView)mATERIALSBindingSource.Current;

                if (currentView == null) return;
                if (String.IsNullOrEmpty(desc)) return;

                // Removes a possible "###" placeholder so the new back colour is visible.
                panel.Controls.Clear();
                Color color;
                color = RalCOL(desc);
                panel.BackColor = color;
                currentView[matCol] = color.ToArgb();
                btnSave.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Works like ColDescRal, but NcsToRGB.Convert parses the text as an NCS colour notation.
        /// </summary>
        private void ColDescNcs(string matCol, string desc, Panel panel)
        {
            try
            {
                var currentView = (DataRowView)mATERIALSBindingSource.Current;

                if (currentView == null) return;
                if (String.IsNullOrEmpty(desc)) return;

                panel.Controls.Clear();
                Color color;
                color = NcsToRGB.Convert(desc);
                panel.BackColor = color;
                currentView[matCol] = color.ToArgb();
                btnSave.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Converts the text with MtConvert.StrToInt, narrows it to short and uses it as the
        /// RalColors indexer; for example, "3020" looks up index 3020. Values above 32767 wrap when
        /// cast to short, so 40000 becomes -25536.
        /// </summary>
        private static Color RalCOL(string matDescs)
        {
            var ral = (short)VelraLin.MtConvert.StrToInt(matDescs);
            var colors = new RalColors();
            return colors[ral];
        }



        #endregion

        #region Material

        #region MATKTMKM3

        private void btnDeleteMATKTMKM3_Click(object sender, EventArgs e)
        {
            DeleteMAtKtMkm3();
        }

        /// <summary>
        /// Asks for confirmation once, naming the MK3_MATERIAL of the current row, then removes
        /// every selected grid row. The deletions are written to the database with the MATKTMKM3
        /// adapter. The StoreDataTable snapshot is refreshed, and btnSaveMATKTMKM3 is cleared
        /// because pending edits in that table were written too.
        /// </summary>
        private void DeleteMAtKtMkm3()
        {
            try
            {
                var currentView = (DataRowView)mATKTMKM3BindingSource.Current;

                if (currentView == null) return;

                // The entity name is taken from the label text with any colons removed.
                var dr = MessageBoxes.ShowDelete(null, lblSirRobMat.Text.Replace(":", ""), currentView["MK3_MATERIAL"].ToString());

                if (dr == DialogResult.Yes)
                {
                   
                    foreach (DataGridViewRow row in dgvMATKTMKM3.SelectedRows)
                    {
                        // Removing a bound grid row deletes its DataRow, so the Update below sends
                        // those rows as deletions.
                        dgvMATKTMKM3.Rows.RemoveAt(row.Index);
                    }

                   
                    // Validate and EndEdit push pending cell and row edits into the DataTable
                    // before Update reads the row states.
                    Validate();
                    mATKTMKM3BindingSource.EndEdit();
                    mATKTMKM3TableAdapter.Update(dataSet1.MATKTMKM3);
                    // StoreDataTable keeps a detached copy, so later edits in dataSet1 do not
                    // reach it until the next copy.
                    StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();
                    btnSaveMATKTMKM3.Enabled = false;

                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnSaveMATKTMKM3_Click(object sender, EventArgs e)
        {
            SaveMAtKtMkm3();
        }

        /// <summary>
        /// btnSaveMATKTMKM3.Enabled serves as the dirty flag: when it is off this does nothing.
        /// Otherwise it commits the grid edit and runs UpdateAll, which writes every pending table
        /// in dataSet1, not only MATKTMKM3. It then reloads MATKTMKM3, restores the position,
        /// refreshes the snapshot and clears the flag.
        /// </summary>
        private void SaveMAtKtMkm3()
        {
            try
            {
                if (btnSaveMATKTMKM3.Enabled)
                {
                    dgvMATKTMKM3.EndEdit();

                    // The position is saved because Fill rebuilds the rows. It is restored by
                    // index, so after a reload that reorders rows a different record may be
                    // selected.
                    int pos = mATKTMKM3BindingSource.Position;
                    Validate();
                    mATKTMKM3BindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);

                    mATKTMKM3TableAdapter.Fill(dataSet1.MATKTMKM3);
                    mATKTMKM3BindingSource.Position = pos;
                    StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();
                    this.btnSaveMATKTMKM3.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATKTMKM3_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that hits no cell, header or scroll bar, only the grid's empty area, counts
            // as leaving the rows and triggers a save.
            var hit = dgvMATKTMKM3.HitTest(e.X, e.Y);

            if (hit.Type == DataGridViewHitTestType.None)
            {
                SaveMAtKtMkm3();
            }
        }

        private void dgvMATKTMKM3_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            LookUpMAtKtMkm3(e);
        }

        /// <summary>
        /// Runs only for the MK3_MATERIAL column. Any current value seeds CellValue2.Value2, and
        /// FormLookup is opened for materials. On OK, KeyValue goes into the cell and the edit is
        /// committed down to the DataRow. Focus moves to MK3_TO and both save flags are set. Value2
        /// is reset afterwards whether or not OK was pressed.
        /// </summary>
        private void LookUpMAtKtMkm3(DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvMATKTMKM3.Columns[e.ColumnIndex].DataPropertyName == "MK3_MATERIAL")
                {
                    // The row comes from CurrentCell, not from e.RowIndex; both agree when F9
                    // builds e from the current cell address.
                    DataGridViewRow dr = dgvMATKTMKM3.Rows[dgvMATKTMKM3.CurrentCell.RowIndex];

                    // Convert.ToString gives an empty string for null and for DBNull, so only a
                    // non-empty key seeds the lookup.
                    if (Convert.ToString(dr.Cells["MK3_MATERIAL"].Value) != "")
                    {
                        CellValue2.Value2 = dr.Cells["MK3_MATERIAL"].Value.ToString();
                    }

                    using (var f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            dr.Cells["MK3_MATERIAL"].Value = f.KeyValue;

                            dgvMATKTMKM3.CurrentRow.DataGridView.EndEdit();
                            dgvMATKTMKM3.EndEdit();

                            // EndCurrentEdit on the grid's CurrencyManager commits the row edit
                            // into the bound DataRow; without it the key could stay only in the
                            // grid.
                            var currencyManager = (CurrencyManager)dgvMATKTMKM3.BindingContext[dgvMATKTMKM3.DataSource, dgvMATKTMKM3.DataMember];
                            currencyManager.EndCurrentEdit();

                            // Moves focus to MK3_TO on the same row so entry continues with the
                            // next field.
                            dgvMATKTMKM3.CurrentCell = dgvMATKTMKM3["MK3_TO", dgvMATKTMKM3.CurrentRow.Index];
                            btnSave.Enabled = btnSaveMATKTMKM3.Enabled = true;
                        }
                    }

                    // Clearing Value2 stops the next lookup from starting with this row's key.
                    CellValue2.Value2 = string.Empty;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATKTMKM3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteMAtKtMkm3();
            }
        }

        /// <summary>
        /// The editing TextBox is reused between cells, so the handler is detached before it is
        /// attached to keep exactly one subscription.
        /// </summary>
        private void dgvMATKTMKM3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                var tb = e.Control as DataGridViewTextBoxEditingControl;

                // Remove an existing event-handler, if present, to avoid 
                // adding multiple handlers when the editing control is reused.
                tb.PreviewKeyDown -= dgvMATKTMKM3_PreviewKeyDown;

                // Add the event handler. 
                tb.PreviewKeyDown += dgvMATKTMKM3_PreviewKeyDown;
            }
        }

        /// <summary>
        /// F9 in the MK3_MATERIAL column opens the same lookup as a double-click. Any key pressed
        /// without Ctrl, and also Ctrl+V, sets both save flags. Other Ctrl combinations such as
        /// Ctrl+C leave them unchanged.
        /// </summary>
        private void dgvMATKTMKM3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

            // KeyData includes modifiers, so Shift+F9 or Ctrl+F9 does not open the lookup here.
            if (e.KeyData == Keys.F9)
            {

                // CurrentCellAddress.X is the column and Y the row, which matches the
                // (columnIndex, rowIndex) order of the event args.
                DataGridViewCellEventArgs ee = new DataGridViewCellEventArgs(dgvMATKTMKM3.CurrentCellAddress.X, dgvMATKTMKM3.CurrentCellAddress.Y);

                if (dgvMATKTMKM3.Columns[dgvMATKTMKM3.CurrentCellAddress.X].DataPropertyName == "MK3_MATERIAL")
                {
                    LookUpMAtKtMkm3(ee);
                }

            }

            if (e.KeyCode != Keys.F9 && e.Control == false)
            {
                btnSave.Enabled = btnSaveMATKTMKM3.Enabled = true;
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                btnSave.Enabled = btnSaveMATKTMKM3.Enabled = true;
            }

        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid's default error dialog for format
        /// and commit errors.
        /// </summary>
        private void mATKTMKM3DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }


        #endregion

        #region MATCONTI

        /// <summary>
        /// Replaces the MATCONTI adapter's select text with a query that lists the current
        /// material's components. Description and unit come from MATERIALS through subqueries, and
        /// rows are ordered by MC_IDX. The query is then filled into dataSet1.MATCONTI. The changed
        /// command text stays on the adapter for later Fill calls. Nothing runs when the adapter
        /// has no SelectCommand.
        /// </summary>
        private void FillMatConti()
        {
            DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;

            if (mATCONTITableAdapter.Adapter.SelectCommand != null)
            {
                mATCONTITableAdapter.Adapter.SelectCommand.CommandText = "SELECT DISTINCT MATCONTI.MC_MAT_KEY as MC_MAT_KEY,  MATCONTI.MC_MAT_KC as MC_MAT_KC, MATCONTI.MC_QTY as MC_QTY,   (select MAT_DESC from MATERIALS where MAT_KEY = MATCONTI.MC_MAT_KC ) as MAT_DESC,  (select MAT_W_UN from MATERIALS where MAT_KEY = MATCONTI.MC_MAT_KC ) as MC_MAT_W_UN,  MATCONTI.MC_IDX as MC_IDX  FROM MATERIALS  INNER JOIN MATCONTI ON (MATERIALS.MAT_KEY = MATCONTI.MC_MAT_KEY)  WHERE MATCONTI.MC_MAT_KEY = @MC_MAT_KEY order by mc_IDX asc ";
                // Clearing first keeps repeated calls from piling up duplicate @MC_MAT_KEY
                // parameters.
                mATCONTITableAdapter.Adapter.SelectCommand.Parameters.Clear();
                mATCONTITableAdapter.Adapter.SelectCommand.Parameters.AddWithValue("@MC_MAT_KEY", currentView[("MAT_KEY")].ToString());

                mATCONTITableAdapter.Fill(dataSet1.MATCONTI);
            }

        }

        /// <summary>
        /// Counts the MATCONTI rows stored for the current material using one shared connection. If
        /// there are any, MAT_DESC is read again for each grid row by its MC_MAT_KC; rows whose key
        /// is not found keep their old text. If there are none, the local MATCONTI rows for that
        /// key are deleted from dataSet1. Unsaved added rows disappear, and loaded rows are marked
        /// Deleted.
        /// </summary>
        private void RefreshMatContiMatDescription()
        {
            DataRowView currentView = (DataRowView)mATERIALSBindingSource.Current;

            if (currentView == null) return;
            using (var con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();

                int matContiCount;
                using (var countCmd = new FbCommand("SELECT COUNT(*) FROM MATCONTI WHERE MC_MAT_KEY = @MC_MAT_KEY", con))
                {
                    countCmd.Parameters.AddWithValue("@MC_MAT_KEY", currentView["MAT_KEY"].ToString());
                    matContiCount = Convert.ToInt32(countCmd.ExecuteScalar());
                }

                if (matContiCount > 0)
                {
                    foreach (DataGridViewRow Row in dgvMATCONTI.Rows)
                    {
                        // The new-row placeholder holds no component key yet, so it is skipped.
                        if (!Row.IsNewRow)
                        {

                            string sqlMats = "SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = @MAT_KEY";
                            using (var cmd = new FbCommand(sqlMats, con))
                            {
                            cmd.Parameters.AddWithValue("@MAT_KEY", Row.Cells["MC_MAT_KC"].Value.ToString());
                            using (var dr = cmd.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    Row.Cells["MAT_DESC"].Value = dr["MAT_DESC"].ToString();
                                }
                                dr.Close();
                            }
                            }
                        }
                    }

                }
                else
                {
                    // The filter is a DataTable.Select expression comparing MC_MAT_KEY with the
                    // current MAT_KEY passed through Quoted().
                    DataRow[] deleteRows = dataSet1.MATCONTI.Select("MC_MAT_KEY = " + currentView["MAT_KEY"].ToString().Quoted());
                    foreach (DataRow dataRow in deleteRows)
                    {
                        dataRow.Delete();
                    }
                }

                con.Dispose();
            }




        }

        /// <summary>
        /// Wraps the shared end-edit logic so that errors appear as a message box instead of
        /// escaping the grid event.
        /// </summary>
        private void dgvMatconti_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dgvMATCONTICellEndEdit(e);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMatconti_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A ColumnIndex of -1 is the row header, which the bounds check excludes before the
            // column lookup.
            if (e.ColumnIndex >= 0 && dgvMATCONTI.Columns[e.ColumnIndex].DataPropertyName == "MC_MAT_KC")
            {
                LookUpMATCONTI(e);
            }
        }

        /// <summary>
        /// Puts the current material's key in Key.sKey while the materials lookup is open. The
        /// finally block clears it even after an early return or an error. On OK the chosen key
        /// goes into MC_MAT_KC, and the end-edit logic fills the description and unit. Focus moves
        /// to MC_QTY, the edit is committed and btnSave is enabled.
        /// </summary>
        private void LookUpMATCONTI(DataGridViewCellEventArgs e)
        {
            try
            {

                try
                {

                    var currentMaterial = (DataRowView)mATERIALSBindingSource.Current;

                    if (currentMaterial == null) return;

                    Key.sKey = currentMaterial["MAT_KEY"].ToString();
                    DataGridViewRow dr = dgvMATCONTI.Rows[dgvMATCONTI.CurrentCell.RowIndex];
                    CellValue2.Value2 = Convert.ToString(dr.Cells["MC_MAT_KC"].Value);

                    using (var f = new FormLookup(LookupTypes.LookupMaterials))
                    {
                        if (f.ShowDialog() == DialogResult.OK)
                        {

                            dr.Cells["MC_MAT_KC"].Value = f.KeyValue;
                            // Setting Value in code does not raise CellEndEdit, so the check and
                            // lookup are called directly with the same event args.
                            dgvMATCONTICellEndEdit(e);
                            dgvMATCONTI.CurrentCell = dgvMATCONTI["MC_QTY", dgvMATCONTI.CurrentCell.RowIndex];

                            // Marking the cell dirty before EndEdit makes the grid commit the
                            // value set in code.
                            dgvMATCONTI.NotifyCurrentCellDirty(true);
                            dgvMATCONTI.CurrentRow.DataGridView.EndEdit();
                            dgvMATCONTI.EndEdit();
                            btnSave.Enabled = true;
                        }

                    }


                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
            finally
            {
                Key.sKey = string.Empty;
            }

        }

        /// <summary>
        /// Handles only MC_MAT_KC. A key equal to the parent's MAT_KEY is refused with a message,
        /// and the typed value stays in the cell. Otherwise it counts MATERIALS rows with that key
        /// and copies MAT_DESC and MAT_W_UN into the row. For example, with parent "100": "100" is
        /// refused, an existing "200" fills the description, and an unknown "999" clears both cells
        /// and shows a message.
        /// </summary>
        private void dgvMATCONTICellEndEdit(DataGridViewCellEventArgs e)
        {

            // Empty or missing cells need no lookup; returning here also skips the not-found
            // message.
            if (dgvMATCONTI.CurrentCell == null) return;
            if (dgvMATCONTI.CurrentCell.Value == null) return;

            var currentView = (DataRowView)mATERIALSBindingSource.Current;

            if (currentView == null) { return; }

            if (dgvMATCONTI.Columns[e.ColumnIndex].DataPropertyName == "MC_MAT_KC")
            {

                string nastMatKc = dgvMATCONTI.CurrentCell.Value.ToString();
                if (dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                    && (dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                    && (dgvMATCONTI.CurrentCell.Value.ToString() == (currentView["MAT_KEY"].ToString())))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SameCode", "Ne morete vnesti iste šifre!"));
                    return;
                }

                var count = 0;

                using (var con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    // COUNT gives 0 when the key is not in MATERIALS; that value decides whether
                    // the row is cleared below.
                    FbCommand cmd = new FbCommand(" SELECT COUNT(MAT_KEY) AS ST " +
                            " FROM MATERIALS " +
                            " WHERE MAT_KEY = @MAT_KEY", con);
                    cmd.Parameters.AddWithValue("@MAT_KEY", nastMatKc);
                    FbDataReader dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        count = Convert.ToInt32(dr["ST"].ToString());
                    }
                    dr.Close();

                    cmd = new FbCommand(" SELECT MAT_DESC, MAT_W_UN " +
                                        " FROM MATERIALS " +
                                        " WHERE MAT_KEY = @MAT_KEY", con);
                    // The description query reads the edited cell through e rather than
                    // CurrentCell; the two agree when the event comes from the current cell.
                    cmd.Parameters.AddWithValue("@MAT_KEY", Convert.ToString(dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        dgvMATCONTI.Rows[e.RowIndex].Cells["MAT_DESC"].Value = dr["MAT_DESC"].ToString();
                        dgvMATCONTI.Rows[e.RowIndex].Cells["MC_MAT_W_UN"].Value = dr["MAT_W_UN"].ToString();
                    }

                    dr.Close();
                    cmd.Dispose();
                    con.Dispose();

                    // The commit is skipped when the grid has one row or none.
                    if (dgvMATCONTI.RowCount > 1)
                    {
                        dgvMATCONTI.CurrentRow.DataGridView.EndEdit();
                        dgvMATCONTI.EndEdit();
                        var currencyManager = (CurrencyManager)dgvMATCONTI.BindingContext[dgvMATCONTI.DataSource, dgvMATCONTI.DataMember];
                        currencyManager.EndCurrentEdit();
                    }

                }

                if (count == 0)
                {
                    dgvMATCONTI.Rows[e.RowIndex].Cells["MAT_DESC"].Value = string.Empty;
                    dgvMATCONTI.Rows[e.RowIndex].Cells["MC_MAT_W_UN"].Value = string.Empty;
                    // The message appears only for a non-empty key, so clearing the cell silently
                    // clears the description and unit.
                    if (!String.IsNullOrEmpty(dgvMATCONTI.Rows[e.RowIndex].Cells["MC_MAT_KC"].Value.ToString()))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifa materiala, ki ste jo vnesli ne obstaja!"));
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the current cell and binding position, then commits edits and writes MATCONTI
        /// through its adapter. It refreshes the snapshot and reloads with FillByMatContiMaterials,
        /// then restores the position and cell. If the reload gives fewer rows, the cell indexer
        /// throws, and the error is shown as a message.
        /// </summary>
        private void SaveMatConti()
        {
            try
            {
                int pos = 0;
                int columnIndex = 0;
                int rowIndex = 0;

                if (dgvMATCONTI.CurrentCell != null)
                {
                    columnIndex = dgvMATCONTI.CurrentCell.ColumnIndex;
                    rowIndex = dgvMATCONTI.CurrentCell.RowIndex;
                }

                dgvMATCONTI.EndEdit();
                pos = mATCONTIBindingSource.Position;
                Validate();
                mATCONTIBindingSource.EndEdit();
                mATCONTITableAdapter.Update(dataSet1.MATCONTI);
                // The snapshot is taken after Update and before the reload, so it holds the rows
                // as just written.
                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                mATCONTIBindingSource.Position = pos;

                if (dgvMATCONTI.CurrentCell != null)
                {
                    dgvMATCONTI.CurrentCell = dgvMATCONTI[columnIndex, rowIndex];
                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The empty body suppresses the grid's default error dialog.
        /// </summary>
        private void dgvMATCONTI_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvMATCONTI_MouseClick(object sender, MouseEventArgs e)
        {
            var hit = dgvMATCONTI.HitTest(e.X, e.Y);

            // A click on the grid's empty area saves MATCONTI and clears btnSave.
            if (hit.Type == DataGridViewHitTestType.None)
            {
                SaveMatConti();
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Same reuse pattern as the MATKTMKM3 grid: detaching first keeps a single PreviewKeyDown
        /// subscription.
        /// </summary>
        private void dgvMATCONTI_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                var tb = e.Control as DataGridViewTextBoxEditingControl;
                // Remove an existing event-handler, if present, to avoid 
                // adding multiple handlers when the editing control is reused.
                tb.PreviewKeyDown -= dgvMATCONTI_PreviewKeyDown;

                // Add the event handler. 
                tb.PreviewKeyDown += dgvMATCONTI_PreviewKeyDown;
            }
        }

        private void dgvMATCONTI_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // KeyCode ignores modifiers, so Shift+F9 also opens the lookup here, unlike the
                // MATKTMKM3 handler, which compares KeyData.
                if (e.KeyCode == Keys.F9)
                {

                    DataGridViewCellEventArgs ee;

                    if (dgvMATCONTI.Columns[dgvMATCONTI.CurrentCellAddress.X].DataPropertyName == "MC_MAT_KC")
                    {
                        ee = new DataGridViewCellEventArgs(dgvMATCONTI.CurrentCellAddress.X, dgvMATCONTI.CurrentCellAddress.Y);
                        LookUpMATCONTI(ee);
                    }

                }

                if (e.KeyCode != Keys.F9 && e.Control == false)
                {
                    btnSave.Enabled = true;
                }

                if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSave.Enabled = true;
                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete removes the selected components. Shift+Up and Shift+Down move the current
        /// component through MatContiDGV. After the move the table is reloaded and the moved row is
        /// found again by its MC_MAT_KC.
        /// </summary>
        private void dgvMATCONTI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteMatConti();
            }

            if ((e.Shift && e.KeyCode == Keys.Up) || (e.Shift && e.KeyCode == Keys.Down))
            {
                if ((dgvMATCONTI != null) && (dgvMATCONTI.RowCount > 0))
                {


                    // Single selection keeps the move to one row; the copy button turns
                    // multi-select back on.
                    SetMatContiMultiSelectFalse();

                    DataRowView currentView = null;
                    var value = string.Empty;
                    if (dgvMATCONTI.SelectedRows.Count > 0)
                    {
                        currentView = (DataRowView)mATCONTIBindingSource.Current;

                        if (currentView == null) return;

                        // The moved component's key is kept because the reload below rebuilds the
                        // rows and loses the selection.
                        value = currentView["MC_MAT_KC"].ToString();

                        if ((e.Shift && e.KeyCode == Keys.Up))
                        {
                            MatContiDGV.Up(dgvMATCONTI, mATCONTIBindingSource);
                        }

                        if ((e.Shift && e.KeyCode == Keys.Down))
                        {
                            MatContiDGV.Down(dgvMATCONTI, mATCONTIBindingSource);
                        }
                    }

                    // The reload runs even when no row was selected; value then stays empty and
                    // the position helpers find no match.
                    mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                    StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();

                    if ((e.Shift && e.KeyCode == Keys.Up))
                    {
                        SetPosMatContiUp(value);
                    }

                    if ((e.Shift && e.KeyCode == Keys.Down))
                    {
                        SetPosMatContiDown(value);
                    }
                }
            }
        }

        private void btnDeleteMATCONTI_Click(object sender, EventArgs e)
        {
            DeleteMatConti();
        }

        /// <summary>
        /// Asks once for each selected row that is not the new-row placeholder. Each Yes runs a
        /// DELETE for that parent and component key pair, removing every MATCONTI row with that
        /// pair. A No skips only that row. The grid is not changed locally; it is reloaded, and the
        /// snapshot refreshed, only when at least one delete ran.
        /// </summary>
        private void DeleteMatConti()
        {
            try
            {
                var currentView = (DataRowView)mATERIALSBindingSource.Current;

                if (currentView == null) return;

                var anyDelete = false;

                foreach (DataGridViewRow row in dgvMATCONTI.Rows)
                {
                    if (!row.IsNewRow && row.Selected)
                    {
                        var dr = MessageBoxes.ShowDelete(null, gBoxNadMateriala.Text, row.Cells["MC_MAT_KC"].Value.ToString() + " - " + row.Cells["MAT_DESC"].Value.ToString());

                        if (dr == DialogResult.Yes)
                        {
                            // Each confirmed row opens its own connection and command, and both
                            // are disposed when its using block ends.
                            using (var con = new FbConnection(Global.DB.ConnectionString))
                            using (var cmd = new FbCommand("DELETE FROM MATCONTI WHERE MC_MAT_KEY = @MC_MAT_KEY AND MC_MAT_KC = @MC_MAT_KC", con))
                            {
                                con.Open();
                                cmd.Parameters.AddWithValue("@MC_MAT_KEY", currentView["MAT_KEY"].ToString());
                                cmd.Parameters.AddWithValue("@MC_MAT_KC", row.Cells["MC_MAT_KC"].Value.ToString());
                                cmd.ExecuteNonQuery();
                            }
                            anyDelete = true;
                        }
                    }
                }

                if (anyDelete)
                {

                    mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                    StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void SetMatContiMultiSelectFalse()
        {

            dgvMATCONTI.MultiSelect = false;
        }

        private void SetMatContiMultiSelectTrue()
        {
            dgvMATCONTI.MultiSelect = true;
        }

        /// <summary>
        /// At grid row r the counter i is r-1. A match at row r of 1 or more selects row r-1 and
        /// sets Position to r-1. Each non-matching row r of 1 or more deselects row r-1. For rows
        /// A, B, C with value "C", B deselects A, and C selects B with Position 1.
        /// </summary>
        private void SetPosMatContiDown(string value)
        {
            var i = -1;
            foreach (DataGridViewRow Row in dgvMATCONTI.Rows)
            {
                if (Row.Cells["MC_MAT_KC"].Value != null)
                {
                    if (Row.Cells["MC_MAT_KC"].Value.ToString() == value)
                    {
                        if (i != -1)
                        {
                            dgvMATCONTI.Rows[i].Selected = true;
                            mATCONTIBindingSource.Position = i;
                        }

                    }
                    else if (i != -1)
                    {
                        dgvMATCONTI.Rows[i].Selected = false;

                    }
                }
                i++;
            }
        }

        /// <summary>
        /// At grid row r the counter i is r-1. A match at row r of 1 or more selects row r+1 and
        /// sets Position to r+1. A match at row 0 selects row 0 and stops the loop. For rows A, B,
        /// C with value "B", row 2 is selected and Position becomes 2.
        /// </summary>
        private void SetPosMatContiUp(string value)
        {
            var i = -1;
            foreach (DataGridViewRow Row in dgvMATCONTI.Rows)
            {
                if (Row.Cells["MC_MAT_KC"].Value != null)
                {
                    if (Row.Cells["MC_MAT_KC"].Value.ToString() == value)
                    {
                        if (i != -1)
                        {
                            dgvMATCONTI.Rows[i + 2].Selected = true;
                            mATCONTIBindingSource.Position = i + 2;
                        }
                        else if (i == -1)
                        {
                            dgvMATCONTI.Rows[0].Selected = true;
                            mATCONTIBindingSource.Position = 0;

                            break;
                        }
                    }
                    else if (i != -1)
                    {
                        dgvMATCONTI.Rows[i].Selected = false;

                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Multi-select is switched on before copying so that several selected rows can go to the
        /// clipboard.
        /// </summary>
        private void btnCopyMATCONTI_Click(object sender, EventArgs e)
        {
            SetMatContiMultiSelectTrue();

            CopyToClipboard(dgvMATCONTI);

        }

        /// <summary>
        /// The machine name decides which paste routine runs: PasteMATCONTINew on the one named
        /// machine, PasteMATCONTI everywhere else.
        /// </summary>
        private void btnPasteMATCONTI_Click(object sender, EventArgs e)
        {
            if (Environment.MachineName == "DEV-WORKSTATION")
            {
                PasteMATCONTINew();
            }
            else
            {
                PasteMATCONTI();
            }
        }

        #endregion

        #endregion
    }
}
