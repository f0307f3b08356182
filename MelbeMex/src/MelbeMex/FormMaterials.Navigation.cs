/*
 * Drives record navigation and the dependent lookups of a materials editing form. Every navigation
 * button calls SaveData first and stops if the user cancels, then moves mATERIALSBindingSource;
 * its PositionChanged and CurrentChanged events then redraw the colour swatches, the group and
 * layer buttons and a document status label from the current row. Five cascading category combo
 * boxes, cmbMAT_ART1 to cmbMAT_ART5, each load their list through FillCmbMatArt using the parent
 * box's selected value. DropDown handlers store the shown texts in the selectedValue2..5 fields,
 * so that a parent's DropDownClosed handler can refill the lower boxes and reselect the same
 * texts. Other handlers copy a record, open lookup dialogs, clear MAT_LEVEL_TMP everywhere and
 * send a material through SendToRaldalor to obtain MAT_KEY2.
 */
#pragma warning disable S2365 

using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using MegaRAY;
using MelbeMex.DataSet1TableAdapters;
using NetTopologySuite.Geometries;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static System.String;

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {
        /// <summary>
        /// Updates the unit description and the conversion-factor label after the second unit box
        /// closes.
        /// </summary>
        private void mAT_O_UNComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so a box with no selection leaves the description empty instead
                // of showing the previous unit's text.
                lblmAT_O_UNDesc.Text = Empty;
                if (cmbMAT_O_UN.SelectedValue != null)
                {
                    lblmAT_O_UNDesc.Text = UNITS.GetDescription(cmbMAT_O_UN.SelectedValue.ToString());
                    // The enclosing test already ensures cmbMAT_O_UN has a value, so whenever
                    // cmbMAT_W_UN also has one, the next statement replaces this text. The label
                    // ends as "W / O", for example "A / B" for values A and B. If cmbMAT_W_UN has
                    // no value, the label keeps its earlier text.
                    if (cmbMAT_W_UN.SelectedValue != null) lblFaktorPretvorbe.Text = cmbMAT_W_UN.SelectedValue.ToString();
                    if (cmbMAT_W_UN.SelectedValue != null && cmbMAT_O_UN.SelectedValue != null)
                    {
                        lblFaktorPretvorbe.Text = cmbMAT_W_UN.SelectedValue.ToString() + @" / " + cmbMAT_O_UN.SelectedValue.ToString();
                    }
                }
            }
            catch (SystemException se)
            {
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Refills cmbMAT_ART3 with the children of cmbMAT_ART2's selection and reselects the row
        /// whose description equals selectedValue3. ds and table3 are passed on as out arguments to
        /// FillCmbMatArt, so the caller's variables are replaced with the new DataSet and table. i
        /// ends equal to the new table's row count. Nothing changes when cmbMAT_ART2 has no
        /// selection.
        /// </summary>
        private void Exist3(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i)
        {
            if (cmbMAT_ART2.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmbMAT_ART2.SelectedValue.ToString(), out ds, out table3);

                // An empty first row lets the user choose no subcategory. Index 0 is therefore
                // always the blank entry, and the real entries start at 1.
                table3.Rows.Add(new object[] { null, null });
                // FillCmbMatArt may return several tables; the rows of every table are appended in
                // order.
                foreach (DataTable dt in ds.Tables)
                    foreach (DataRow dr in dt.Rows)
                        table3.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                // The member names are set before DataSource, so the box binds with MA_ID as value
                // and MA_DESC as text in one step.
                this.cmbMAT_ART3.ValueMember = table3.Columns["MA_ID"].ToString();
                this.cmbMAT_ART3.DisplayMember = table3.Columns["MA_DESC"].ToString();
                this.cmbMAT_ART3.DataSource = table3;

                // The loop does not stop at the first hit, so when two descriptions are equal, the
                // later row ends up selected.
                i = 0;
                foreach (DataRow dr in table3.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue3)
                        cmbMAT_ART3.SelectedIndex = i;
                    i++;
                }
            }            
        }

        #region frm Form

        /// <summary>
        /// Saves first and goes to the first record only if the save prompt is not cancelled.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            this.mATERIALSBindingSource.MoveFirst();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NextRecord();
        }

        /// <summary>
        /// Saving comes first; if the user cancels the save prompt, the record does not move.
        /// MAT_KEY is then read from the current row of mATERIALSBindingSource.
        /// </summary>
        private void NextRecord()
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            this.mATERIALSBindingSource.MoveNext();
            // Current is null when the list is empty. Otherwise the key box is synchronised with
            // the new row before the dependent description is refreshed.
            if (this.mATERIALSBindingSource.Current != null) textMAT_KEY.Text = ((DataRowView)this.mATERIALSBindingSource.Current)["MAT_KEY"].ToString();

            RefreshMatContiMatDescription();
        }

        /// <summary>
        /// Unlike NextRecord, this does not move the binding source itself. It only saves and
        /// copies the current row's MAT_KEY into textMAT_KEY, and it does not call
        /// RefreshMatContiMatDescription.
        /// </summary>
        public void bindingNavigatorMoveNextItemFunc()
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            if (this.mATERIALSBindingSource.Current != null) textMAT_KEY.Text = ((DataRowView)this.mATERIALSBindingSource.Current)["MAT_KEY"].ToString();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            PreviousRecord();
        }

        /// <summary>
        /// Mirrors NextRecord with MovePrevious. A cancelled save leaves the position unchanged,
        /// and on the first record MovePrevious stays where it is.
        /// </summary>
        private void PreviousRecord()
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            this.mATERIALSBindingSource.MovePrevious();
            if (this.mATERIALSBindingSource.Current != null) textMAT_KEY.Text = ((DataRowView)this.mATERIALSBindingSource.Current)["MAT_KEY"].ToString();

            RefreshMatContiMatDescription();

        }

        /// <summary>
        /// Counterpart of bindingNavigatorMoveNextItemFunc: it saves and resynchronises the key box
        /// without moving the position itself.
        /// </summary>
        public void bindingNavigatorMovePreviousItemFunc()
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            if (this.mATERIALSBindingSource.Current != null) textMAT_KEY.Text = ((DataRowView)this.mATERIALSBindingSource.Current)["MAT_KEY"].ToString();
        }

        #endregion


        #region frm Event

        /// <summary>
        /// Redraws the row-dependent controls each time the binding position changes. Any exception
        /// from parsing the row values is shown in a message box instead of propagating.
        /// </summary>
        private void mATERIALSBindingSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                DataRowView dr = (DataRowView)mATERIALSBindingSource.Current;
                if (dr == null) return;

                // Runs before the colour panels are set, so every later step reads the same
                // current row.
                FillAdditionData();

                // MAT_COL is handled in four cases: empty gives the default colour; "0" gives the
                // default colour with a "###" label; "-" gives the default colour without clearing
                // the panel; any other text is parsed as an integer colour.
                if (!IsNullOrEmpty(dr["MAT_COL"].ToString()))
                {
                    Label lblCOL = CreateLblCOL();
                    if (dr["MAT_COL"].ToString() != @"0" && dr["MAT_COL"].ToString() != @"-")
                    {
                        // Clearing removes a "###" label left over from an earlier record that had
                        // colour 0.
                        this.panelMAT_COL.Controls.Clear();
                        // The integer is split into alpha, red, green and blue bytes from high to
                        // low. For example, 16711680 (0x00FF0000) gives R=255, G=0, B=0 with alpha
                        // 0.
                        this.panelMAT_COL.BackColor = Color.FromArgb(MtConvert.StrToInt(dr["MAT_COL"].ToString()));
                    }
                    else
                    {
                        // This branch is reached for "0" and "-" only. Only "0" clears the panel
                        // and adds the marker label; "-" just resets the background.
                        if (dr["MAT_COL"].ToString() == @"0")
                        {
                            this.panelMAT_COL.Controls.Clear();
                            this.panelMAT_COL.BackColor = SystemColors.Control;
                            lblCOL.BackColor = SystemColors.Control;
                            lblCOL.Text = @"###";
                            lblCOL.ForeColor = Color.Black;
                            this.panelMAT_COL.Controls.Add(lblCOL);
                        }
                        else
                            this.panelMAT_COL.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    this.panelMAT_COL.BackColor = SystemColors.Control;
                }

                // MAT_COL2 follows the same four cases as MAT_COL, on panelMAT_COL2.
                if (!IsNullOrEmpty(dr["MAT_COL2"].ToString()))
                {
                    Label lblCOL2 = CreateLblCol2();
                    if (dr["MAT_COL2"].ToString() != @"0" && dr["MAT_COL2"].ToString() != @"-")
                    {
                        this.panelMAT_COL2.Controls.Clear();
                        this.panelMAT_COL2.BackColor = Color.FromArgb(MtConvert.StrToInt(dr["MAT_COL2"].ToString()));
                    }
                    else
                    {
                        if (dr["MAT_COL2"].ToString() == @"0")
                        {
                            this.panelMAT_COL2.Controls.Clear();
                            this.panelMAT_COL2.BackColor = SystemColors.Control;
                            lblCOL2.BackColor = SystemColors.Control;
                            lblCOL2.Text = @"###";
                            lblCOL2.ForeColor = Color.Black;
                            this.panelMAT_COL2.Controls.Add(lblCOL2);
                        }
                        else
                            this.panelMAT_COL2.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    this.panelMAT_COL2.BackColor = SystemColors.Control;
                }

                // Convert.ToUInt32 throws FormatException or OverflowException on empty,
                // non-numeric or negative text. Both derive from SystemException, so the catch
                // below reports them.
                btnMAT_GROUP.Text = Megacad.AttributeToString(Convert.ToUInt32(dr["MAT_GROUP"].ToString()), @"G");
                btnMAT_LAYER.Text = Megacad.AttributeToString(Convert.ToUInt32(dr["MAT_LAYER"].ToString()), @"L");
            }
            catch (SystemException se)
            {
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Sets lblPrevzem to one of two fixed texts, depending on whether any line of a
        /// MATERIALDOC with MD_TYPE 1 refers to the current MAT_KEY. A fresh connection is opened
        /// for each change of the current item.
        /// </summary>
        private void mATERIALSBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                DataRowView dr = (DataRowView)mATERIALSBindingSource.Current;
                if (dr == null) return;

                using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                {
                    connection.Open();
                    using (FbCommand Command =
                        new FbCommand(
                            " SELECT MDL_MAT_KEY, MD_TYPE " +
                            " FROM MATERIALDOCLINE " +
                            " JOIN MATERIALDOC ON MD_ID = MDL_MD_ID " +
                            @" WHERE MDL_MAT_KEY = @MatKey and MD_TYPE = 1",
                            connection))
                    {
                        // The key is sent as a parameter rather than joined into the SQL text, so
                        // quotes in MAT_KEY cannot change the statement.
                        Command.Parameters.AddWithValue("@MatKey", dr["MAT_KEY"].ToString());
                        using (FbDataReader DataReader = Command.ExecuteReader())
                        {
                            // One Read is enough: a first row means at least one match, and the
                            // remaining rows are never fetched.
                            if (DataReader.Read())
                            {
                                lblPrevzem.Text = @"Je v prevzemu";
                            }
                            else
                            {
                                lblPrevzem.Text = @"Ni v prevzemu";
                            }
                            DataReader.Close();
                        }
                    }
                    connection.Dispose();
                }
            }
            catch (SystemException se)
            {
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Moves to the last record, enlarges grid rows that show an image, and scrolls the grid so
        /// the last record is at the top.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            Boolean canceled;
            SaveData(true, out canceled);
            if (canceled) return;
            Cursor.Current = Cursors.WaitCursor;
            this.mATERIALSBindingSource.MoveLast();

            // Number of rows that fit fully on screen. Only about that many rows from the end are
            // examined, not the whole grid.
            int vis = ucLookup1.dataGridView1.DisplayedRowCount(true);
            int i = 0;
            int row = mATERIALSBindingSource.Position;
            // Walks the grid from the bottom up. The loop stops once i passes vis, so with vis =
            // 10 it examines eleven rows (i = 0 to 10).
            foreach (DataGridViewRow r in ucLookup1.dataGridView1.Rows.Cast<DataGridViewRow>().Reverse())
            {

                if (vis < i) break;
                // Rows get height 66 only when they have a key and a visible, non-empty IMG_BLOB
                // cell. The height is set on index row, which starts at the binding position and
                // steps down in step with the reverse walk.
                if (r.Cells["MAT_KEY"].Value != null)
                    if (r.Cells[@"IMG_BLOB"].Visible)
                        if (r.Cells[@"IMG_BLOB"].Value != null && !IsNullOrEmpty(r.Cells[@"IMG_BLOB"].Value.ToString()))
                            ucLookup1.dataGridView1.Rows[row].Height = 66;
                row--;
                i++;
            }
            // Grid row indexes are used as binding positions index for index, so the current
            // record becomes the top visible row.
            ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = this.mATERIALSBindingSource.Position;
            Cursor.Current = Cursors.Default;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            CopyRecord();
        }

        /// <summary>
        /// Copies the current material through CopyMaterials.Copy, then finds the new code in the
        /// grid and makes that row current. Does nothing when there is no current row or the copy
        /// returns no code.
        /// </summary>
        public void CopyRecord()
        {
            DataRowView dr = (DataRowView)mATERIALSBindingSource.Current;
            if (dr == null) return;

            String newCode = CopyMaterials.Copy(mATERIALSBindingSource, dataSet1, mATERIALSTableAdapter
                                           , true, showCopyMaterial, this, null, false, "", "");
            if (IsNullOrEmpty(newCode)) return;


            int i = 0;
            // Linear search over the grid. Rows before the match are deselected and the matching
            // row is selected and scrolled into view. If nothing matches, every row is deselected
            // and i ends equal to the grid's row count.
            foreach (DataGridViewRow dataGridRow in ucLookup1.dataGridView1.Rows)
            {
                // Only the grid side is upper-cased, so a match needs newCode to already be in
                // upper case.
                if (dataGridRow.Cells["MAT_KEY"].Value.ToString().ToUpper() == newCode)
                {
                    ucLookup1.dataGridView1.Rows[i].Selected = true;
                    ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = i;
                    break;
                }
                ucLookup1.dataGridView1.Rows[i].Selected = false;
                i++;
            }

            // Processes pending window messages so the grid's selection and scrolling take effect
            // before the binding position is moved.
            System.Windows.Forms.Application.DoEvents();
            SetCurrentPosition(i);
        }

        public void SetCurrentPosition(int pos)
        {
            mATERIALSBindingSource.Position = pos;
        }

        /// <summary>
        /// Shows FormMatKey modally for the trimmed key. The dialog's result is not read back into
        /// this form.
        /// </summary>
        private void btnMatKey_Click(object sender, EventArgs e)
        {
            using (var myForm = new FormMatKey())
            {
                myForm.MatKey = textMAT_KEY.Text.Trim();
                myForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the Megacad material lookup seeded with the current text. An empty result leaves
        /// both the text and the save button unchanged.
        /// </summary>
        private void textMAT_MC_MAT_Click(object sender, EventArgs e)
        {
            string material = Material.MegacadMaterialLookup(textMAT_MC_MAT.Text);
            if (IsNullOrEmpty(material)) return;
            textMAT_MC_MAT.Text = material;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Lets the user pick a MegaRAY material from the shared catalog and writes its name back
        /// on OK.
        /// </summary>
        private void textMAT_MR_MAT_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a configured path, the catalog is not loaded and only an information
                // message is shown.
                if (IsNullOrEmpty(Global.Params.MRpath))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString(@"Msg.EnterMegaRAYPath", @"V nastavitvah vnesite Pot za MegaRAY!"));
                    return;
                }

                // The catalog is kept in Global and loaded on first use, so later clicks reuse the
                // same instance and its SelectedItem.
                if (Global.MrCatalogGlobal == null)
                    Global.LoadMrCatalog();

                using (FormMegaRayEditor f = new FormMegaRayEditor(textMAT_MR_MAT.Text.Trim(), Global.MrCatalogGlobal))
                {
                    DialogResult dR = f.ShowDialog();
                    if (dR == DialogResult.OK)
                    {
                        textMAT_MR_MAT.Text = Global.MrCatalogGlobal.SelectedItem.Name;
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException se)
            {
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Resets MAT_LEVEL_TMP for every material in the database, then mirrors the change in the
        /// loaded table so the form matches without a reload.
        /// </summary>
        private void btnTurnOffTempActive_Click(object sender, EventArgs e)
        {
            SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_LEVEL_TMP = 0");
            foreach (DataRow dr in dataSet1.MATERIALS.Rows) dr["MAT_LEVEL_TMP"] = "0";
            // AcceptChanges marks the rows unchanged, so the table adapter will not write the
            // local edits a second time. It also commits any other pending edits in MATERIALS
            // locally.
            dataSet1.MATERIALS.AcceptChanges();
        }

        /// <summary>
        /// Saves the record, then, only when MAT_KEY2 is still empty, sends the material through
        /// SendToRaldalor and stores the returned key. A material that already has MAT_KEY2 is not
        /// sent again.
        /// </summary>
        private void btnLargo_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                if (IsNullOrEmpty(textMAT_KEY2.Text.Trim()))
                {
                    var cur = (DataRowView)mATERIALSBindingSource.Current;
                    // The unit selections are copied into the row first, so the row holds the
                    // chosen units before the material is checked and sent.
                    if (cmbMAT_W_UN.SelectedValue != null) cur["MAT_W_UN"] = cmbMAT_W_UN.SelectedValue;
                    if (cmbMAT_O_UN.SelectedValue != null) cur["MAT_O_UN"] = cmbMAT_O_UN.SelectedValue;

                    Material umtomtrecord = new Material(cur["MAT_KEY"].ToString(), null, 0m, null);

                    // Nothing is sent when CheckMaterialData rejects the material; MAT_KEY2 then
                    // stays empty.
                    if (RaldalorHelper.CheckMaterialData(umtomtrecord))
                    {
                        textMAT_KEY2.Text = SendToRaldalor.SendInventoryItem(umtomtrecord, SendToRaldalor.Actions.ins);

                        // The returned text is written to the row even if empty. The second save
                        // below only runs when a key actually came back.
                        cur["MAT_KEY2"] = textMAT_KEY2.Text;

                        if (!IsNullOrEmpty(textMAT_KEY2.Text))
                        {
                            btnSave.Enabled = true;
                            SaveRecord(); //da se takoj shrani MTKEY2
                        }
                    }
                }
            }
            catch (SystemException se)
            {
                MessageBoxes.ShowErrorException(se);
            }
        }

        #endregion

        #region cmbMatArt

        /// <summary>
        /// Before the first category list opens, records the shown texts of all five boxes. Level 1
        /// uses a local variable; levels 2 to 5 go into fields that the DropDownClosed handlers and
        /// Exist3 read later. It then reloads level 1 from the top of the category tree.
        /// </summary>
        private void mAT_ART1ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue1 = cmbMAT_ART1.GetItemText(cmbMAT_ART1.SelectedItem);
            selectedValue2 = cmbMAT_ART2.GetItemText(cmbMAT_ART2.SelectedItem);
            selectedValue3 = cmbMAT_ART3.GetItemText(cmbMAT_ART3.SelectedItem);
            selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
            selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            // Unbinding first lets the list be rebuilt without the old table still attached.
            this.cmbMAT_ART1.DataSource = null;

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                // The parent key "-1" asks FillCmbMatArt for the top-level categories. No blank
                // row is added here, unlike the child lists built on close.
                FillCmbMatArt(connect, "-1", out DataSet ds, out DataTable table1);

                foreach (DataTable dt in ds.Tables)
                    foreach (DataRow dr in dt.Rows)
                        table1.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                this.cmbMAT_ART1.ValueMember = table1.Columns["MA_ID"].ToString();
                this.cmbMAT_ART1.DisplayMember = table1.Columns["MA_DESC"].ToString();
                this.cmbMAT_ART1.DataSource = table1;

                int i = 0;
                foreach (DataRow dr in table1.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue1)
                        cmbMAT_ART1.SelectedIndex = i;
                    i++;
                }
                connect.Dispose();
            }

        }

        /// <summary>
        /// After a level-1 choice, clears boxes 2 to 5 and rebuilds box 2 from the chosen parent
        /// with a leading blank row. It reselects the text stored in selectedValue2, then cascades
        /// through Exist3, Exist4 and Exist5.
        /// </summary>
        private void mAT_ART1ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.cmbMAT_ART2.DataSource = null;
            this.cmbMAT_ART3.DataSource = null;
            this.cmbMAT_ART4.DataSource = null;
            this.cmbMAT_ART5.DataSource = null;
            if (cmbMAT_ART1.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART1.SelectedValue.ToString(), out DataSet ds, out DataTable table2);

                    table2.Rows.Add(new object[] { null, null });
                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table2.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART2.ValueMember = table2.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART2.DisplayMember = table2.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART2.DataSource = table2;

                    int i = 0;
                    foreach (DataRow dr in table2.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                            cmbMAT_ART2.SelectedIndex = i;
                        i++;
                    }

                    // table2 is passed by ref and replaced inside each ExistN call, but
                    // cmbMAT_ART2 keeps the table it was already bound to. ds and i are likewise
                    // overwritten by each call.
                    Exist3(connect, ref ds, ref table2, ref i);
                    Exist4(connect, ref ds, ref table2, ref i);
                    Exist5(connect, ref ds, ref table2, ref i);
                    connect.Dispose();
                }
            }
            else
            {
                this.cmbMAT_ART2.DataSource = null;
            }
        }

        /// <summary>
        /// Reloads box 2 from box 1's selection just before it opens, keeping the previous text
        /// selected. The texts of boxes 3 to 5 are stored for the later cascade. With no level-1
        /// selection, the list stays empty because DataSource was already cleared.
        /// </summary>
        private void mAT_ART2ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue2 = cmbMAT_ART2.GetItemText(cmbMAT_ART2.SelectedItem);
            this.selectedValue3 = cmbMAT_ART3.GetItemText(cmbMAT_ART3.SelectedItem);
            this.selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
            this.selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            this.cmbMAT_ART2.DataSource = null;
            if (cmbMAT_ART1.SelectedValue != null)
            {

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART1.SelectedValue.ToString(), out DataSet ds, out DataTable table2);

                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table2.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART2.ValueMember = table2.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART2.DisplayMember = table2.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART2.DataSource = table2;

                    int i = 0;
                    foreach (DataRow dr in table2.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                            cmbMAT_ART2.SelectedIndex = i;
                        i++;
                    }
                    connect.Dispose();
                }
            }

        }

        /// <summary>
        /// After a level-2 choice, rebuilds box 3 with a leading blank row, reselects
        /// selectedValue3, then refreshes the two lower levels through Exist4 and Exist5.
        /// </summary>
        private void mAT_ART2ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.cmbMAT_ART3.DataSource = null;
            if (cmbMAT_ART2.SelectedValue != null)
            {

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART2.SelectedValue.ToString(), out DataSet ds, out DataTable table3);

                    table3.Rows.Add(new object[] { null, null });
                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table3.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART3.ValueMember = table3.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART3.DisplayMember = table3.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART3.DataSource = table3;

                    int i = 0;
                    foreach (DataRow dr in table3.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue3)
                            cmbMAT_ART3.SelectedIndex = i;
                        i++;
                    }

                    Exist4(connect, ref ds, ref table3, ref i);
                    Exist5(connect, ref ds, ref table3, ref i);
                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Same pattern as the level-2 DropDown one level down. The local selectedValue3 here hides
        /// the field of that name only inside this method.
        /// </summary>
        private void mAT_ART3ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue3 = cmbMAT_ART3.GetItemText(cmbMAT_ART3.SelectedItem);
            selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
            selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            this.cmbMAT_ART3.DataSource = null;

            if (cmbMAT_ART2.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART2.SelectedValue.ToString(), out DataSet ds, out DataTable table3);

                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table3.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART3.ValueMember = table3.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART3.DisplayMember = table3.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART3.DataSource = table3;

                    int i = 0;
                    foreach (DataRow dr in table3.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue3)
                            cmbMAT_ART3.SelectedIndex = i;
                        i++;
                    }
                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds box 4 with a leading blank row from box 3's selection. No reselection loop runs
        /// here; Exist4 and Exist5 are called next, with i reset to 0 between them.
        /// </summary>
        private void mAT_ART3ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.cmbMAT_ART4.DataSource = null;
            if (cmbMAT_ART3.SelectedValue != null)
            {

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART3.SelectedValue.ToString(), out DataSet ds, out DataTable table4);

                    table4.Rows.Add(new object[] { null, null });
                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table4.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART4.ValueMember = table4.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART4.DisplayMember = table4.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART4.DataSource = table4;
                    int i = 0;

                    Exist4(connect, ref ds, ref table4, ref i);
                    i = 0;
                    Exist5(connect, ref ds, ref table4, ref i);

                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Reloads box 4 from box 3's selection before it opens. The local named selectedValue2
        /// holds box 4's text and hides the field of that name inside this method.
        /// </summary>
        private void mAT_ART4ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue2 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
            selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            this.cmbMAT_ART4.DataSource = null;
            if (cmbMAT_ART3.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART3.SelectedValue.ToString(), out DataSet ds, out DataTable table);

                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART4.ValueMember = table.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART4.DisplayMember = table.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART4.DataSource = table;

                    int i = 0;
                    foreach (DataRow dr in table.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                            cmbMAT_ART4.SelectedIndex = i;
                        i++;
                    }
                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds box 5 with a leading blank row from box 4's selection, then calls Exist5 with i
        /// starting at 0.
        /// </summary>
        private void mAT_ART4ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.cmbMAT_ART5.DataSource = null;
            if (cmbMAT_ART4.SelectedValue != null)
            {

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART4.SelectedValue.ToString(), out DataSet ds, out DataTable table5);

                    table5.Rows.Add(new object[] { null, null });
                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table5.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART5.ValueMember = table5.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART5.DisplayMember = table5.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART5.DataSource = table5;
                    int i = 0;
                    Exist5(connect, ref ds, ref table5, ref i);

                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Reloads box 5 from box 4's selection before it opens, reselecting its previous text. The
        /// local selectedValue2 again holds this box's own text.
        /// </summary>
        private void mAT_ART5ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue2 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            this.cmbMAT_ART5.DataSource = null;

            if (cmbMAT_ART4.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    FillCmbMatArt(connect, cmbMAT_ART4.SelectedValue.ToString(), out DataSet ds, out DataTable table);

                    foreach (DataTable dt in ds.Tables)
                        foreach (DataRow dr in dt.Rows)
                            table.Rows.Add(new object[] { dr["MA_ID"].ToString(), dr["MA_DESC"].ToString() });

                    this.cmbMAT_ART5.ValueMember = table.Columns["MA_ID"].ToString();
                    this.cmbMAT_ART5.DisplayMember = table.Columns["MA_DESC"].ToString();
                    this.cmbMAT_ART5.DataSource = table;

                    int i = 0;
                    foreach (DataRow dr in table.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                            cmbMAT_ART5.SelectedIndex = i;
                        i++;
                    }
                    connect.Dispose();
                }
            }
        }

        #endregion

    }
}
