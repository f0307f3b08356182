/*
 * Partial FormMaterials code behind the material editor's five chained material-type combos, its
 * save-button tracking, search filters, clipboard export and a few pick dialogs. Levels 4 and 5
 * are filled from MATART rows whose parent id is the value selected one level up, and Delete on
 * any level clears that level and every level below it, both in the combo and in the current
 * MATERIALS row. Most edit paths end by enabling btnSave, either directly or through handlers that
 * ChangeValueControl attaches recursively to the form's controls. Filters are DataView expression
 * strings set on mATERIALSBindingSource, built from description search text or from keys read from
 * MATSUPP. Firebird reads open their own connections, except FillCmbMatArt, which opens the
 * connection it is handed when it is closed and leaves it open.
 */
using System;
using System.Windows.Forms;
using VelraLin;
using AlsaZo;
using System.Linq;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    partial class FormMaterials
    {

        #region FillCmb Materials Art

        /// <summary>
        /// Refills cmbMAT_ART4 with the children of the item selected in cmbMAT_ART3 and reselects
        /// the entry whose description equals selectedValue4. If level 3 has nothing selected, the
        /// method does nothing, and the ref arguments and the combo keep their previous contents.
        /// </summary>
        private void Exist4(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i)
        {
            if (cmbMAT_ART3.SelectedValue != null)
            {
                // ds and table3 are replaced by fresh objects here, so whatever the caller passed
                // in is discarded.
                FillCmbMatArt(connect, cmbMAT_ART3.SelectedValue.ToString(), out ds, out table3);
                // A row of two nulls goes in first, so index 0 of the combo is a blank entry that
                // lets the user choose no sub-type.
                table3.Rows.Add(new object[2]);
                // FillCmbMatArt fills a single "MATART" table, or none when the parent value is
                // empty, so this loop copies at most one table's rows, in MA_IDX order.
                foreach (DataTable allTable in ds.Tables)
                {
                    foreach (DataRow row in allTable.Rows)
                    {
                        table3.Rows.Add(new object[] { row["MA_ID"].ToString(), row["MA_DESC"].ToString() });
                    }
                }
                // Columns["..."].ToString() returns the column name, so these lines bind value and
                // display to MA_ID and MA_DESC. They are set before DataSource so the binding
                // takes them when the list is attached.
                cmbMAT_ART4.ValueMember = table3.Columns["MA_ID"].ToString();
                cmbMAT_ART4.DisplayMember = table3.Columns["MA_DESC"].ToString();
                cmbMAT_ART4.DataSource = table3;
                // The index counts from 0, with the blank row included, which matches the combo's
                // item positions one for one.
                i = 0;
                foreach (DataRow row in table3.Rows)
                {
                    // The match is on the description column (ItemArray[1]), not on the id. If
                    // several rows share the description, the last one wins. If none match, the
                    // selection is left as data binding set it.
                    if (row.ItemArray[1].ToString() == selectedValue4)
                    {
                        cmbMAT_ART4.SelectedIndex = i;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Same steps as Exist4, one level lower: cmbMAT_ART5 is filled from the children of the
        /// item selected in cmbMAT_ART4, and selectedValue5 picks the entry by description.
        /// </summary>
        private void Exist5(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i)
        {
            if (cmbMAT_ART4.SelectedValue != null)
            {
                // The parent id comes from level 4's SelectedValue, so Exist4 has to run first for
                // this to see an up-to-date level 4.
                FillCmbMatArt(connect, cmbMAT_ART4.SelectedValue.ToString(), out ds, out table3);
                table3.Rows.Add(new object[2]);
                foreach (DataTable allTable in ds.Tables)
                {
                    foreach (DataRow row in allTable.Rows)
                    {
                        table3.Rows.Add(new object[] { row["MA_ID"].ToString(), row["MA_DESC"].ToString() });
                    }
                }

                cmbMAT_ART5.ValueMember = table3.Columns["MA_ID"].ToString();
                cmbMAT_ART5.DisplayMember = table3.Columns["MA_DESC"].ToString();
                cmbMAT_ART5.DataSource = table3;
                i = 0;
                foreach (DataRow row in table3.Rows)
                {
                    if (row.ItemArray[1].ToString() == selectedValue5)
                    {
                        cmbMAT_ART5.SelectedIndex = i;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Returns in ds the MATART rows whose MA_PAR_ID equals Value, and in table3 an empty
        /// two-column table (MA_ID, MA_DESC) ready for the caller to fill. An empty or null Value
        /// skips the query, so ds has no tables. Errors are shown in a message box and are not
        /// rethrown.
        /// </summary>
        private static void FillCmbMatArt(FbConnection connect, string Value, out DataSet ds, out DataTable table3)
        {
            ds = new DataSet();
            table3 = new DataTable();
            try
            {
                if (!String.IsNullOrEmpty(Value))
                {
                    // Only a closed connection is opened. An open connection is reused, and the
                    // method never closes it.
                    if (connect.State == ConnectionState.Closed)
                        connect.Open();
                    using (FbDataAdapter da = new FbDataAdapter(" SELECT MA_ID,MA_DESC,MA_IDX " +
                                                                " FROM  MATART " +
                                                                " WHERE MA_PAR_ID = @ParId ORDER BY MA_IDX ", connect))
                    {
                        // The parent id is sent as a parameter, so Value is never spliced into the
                        // SQL text.
                        da.SelectCommand.Parameters.AddWithValue("@ParId", Value);
                        da.Fill(ds, "MATART");
                    }
                }
                // The columns are added after the query. If the query throws, the error box is
                // shown and table3 comes back without columns.
                table3.Columns.Add("MA_ID");
                table3.Columns.Add("MA_DESC");
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region Deleting Material Art (1 to Delete, 2 to Delete,...)
        /// <summary>
        /// Delete on level 1 clears all five levels. Each lower level is filled from the level
        /// above, so a child left behind would point at a parent that is no longer selected.
        /// </summary>
        private void cmbMAT_ART1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // The edit goes to the bound MATERIALS row as well as the combo, so the
                    // cleared value is stored on the next save and not just hidden on screen.
                    DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentRow == null)
                        return;
                    // Each combo's text is cleared together with the matching MAT_ARTn column,
                    // going down the chain to level 5.
                    cmbMAT_ART1.Text = null;
                    currentRow["MAT_ART1"] = DBNull.Value;

                    cmbMAT_ART2.Text = null;
                    currentRow["MAT_ART2"] = DBNull.Value;

                    cmbMAT_ART3.Text = null;
                    currentRow["MAT_ART3"] = DBNull.Value;

                    cmbMAT_ART4.Text = null;
                    currentRow["MAT_ART4"] = DBNull.Value;

                    cmbMAT_ART5.Text = null;
                    currentRow["MAT_ART5"] = DBNull.Value;

                    // btnSave is enabled only when something was cleared. Any other key, or a
                    // missing current row, leaves it as it was.
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete on level 2 keeps level 1 and clears levels 2 to 5, the selected level and
        /// everything that depends on it.
        /// </summary>
        private void cmbMAT_ART2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentRow == null)
                        return;
                    cmbMAT_ART2.Text = null;
                    currentRow["MAT_ART2"] = DBNull.Value;

                    cmbMAT_ART3.Text = null;
                    currentRow["MAT_ART3"] = DBNull.Value;

                    cmbMAT_ART4.Text = null;
                    currentRow["MAT_ART4"] = DBNull.Value;

                    cmbMAT_ART5.Text = null;
                    currentRow["MAT_ART5"] = DBNull.Value;

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete on level 3 keeps levels 1 and 2 and clears levels 3 to 5.
        /// </summary>
        private void cmbMAT_ART3_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentRow == null)
                        return;

                    cmbMAT_ART3.Text = null;
                    currentRow["MAT_ART3"] = DBNull.Value;

                    cmbMAT_ART4.Text = null;
                    currentRow["MAT_ART4"] = DBNull.Value;

                    cmbMAT_ART5.Text = null;
                    currentRow["MAT_ART5"] = DBNull.Value;

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Delete on level 4 clears levels 4 and 5 only.
        /// </summary>
        private void cmbMAT_ART4_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentRow == null)
                        return;
                    cmbMAT_ART4.Text = null;
                    currentRow["MAT_ART4"] = DBNull.Value;

                    cmbMAT_ART5.Text = null;
                    currentRow["MAT_ART5"] = DBNull.Value;
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Level 5 has no children, so Delete clears just that level.
        /// </summary>
        private void cmbMAT_ART5_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                    if (currentRow == null)
                        return;
                    cmbMAT_ART5.Text = null;
                    currentRow["MAT_ART5"] = DBNull.Value;

                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        // Отображение формы для подгрупп
        #region cmbMAT_ART_MouseClick
        private void cmbMAT_ART_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click opens the sub-group editor. Left clicks go on to the combo's
            // normal behaviour.
            if (e.Button == MouseButtons.Right)
            {
                // Each level that has a selection is passed on as an int. Levels with no selection
                // keep whatever default MaterialElementType gives them.
                MaterialElementType TypeElement = new MaterialElementType();
                if (cmbMAT_ART1.SelectedValue != null)
                    TypeElement.Art1 = MtConvert.StrToInt(cmbMAT_ART1.SelectedValue.ToString());
                if (cmbMAT_ART2.SelectedValue != null)
                    TypeElement.Art2 = MtConvert.StrToInt(cmbMAT_ART2.SelectedValue.ToString());
                if (cmbMAT_ART3.SelectedValue != null)
                    TypeElement.Art3 = MtConvert.StrToInt(cmbMAT_ART3.SelectedValue.ToString());
                if (cmbMAT_ART4.SelectedValue != null)
                    TypeElement.Art4 = MtConvert.StrToInt(cmbMAT_ART4.SelectedValue.ToString());
                if (cmbMAT_ART5.SelectedValue != null)
                    TypeElement.Art5 = MtConvert.StrToInt(cmbMAT_ART5.SelectedValue.ToString());


                // The level that was clicked is worked out from the digits in the control name.
                // For example, "cmbMAT_ART3" gives "3", so Sender = 3. This only works if each
                // combo's name carries its level number and no other digits.
                string cmbName = ((ComboBox)sender).Name;
                char[] cmbNumName = cmbName.ToCharArray();
                string OnlyNumber = string.Join("", cmbNumName.Where(char.IsDigit));
                TypeElement.Sender = MtConvert.StrToInt(OnlyNumber);

                using (FormMatElemArt f = new FormMatElemArt())
                {
                    // The dialog is generic, so it is told which table and which id, parent,
                    // description and index columns to edit: the MATART columns that FillCmbMatArt
                    // reads.
                    f.ID = "MA_ID"; f.PAR_ID = "MA_PAR_ID"; f.DESC = "MA_DESC"; f.IDX = "MA_IDX";
                    f.Table = "MATART";
                    f.CaptionForm = LangSupp.Data.LoadString("MaterialsMenu.MaterialsArt", "Vrste materialov");
                    f.TypeEleMat = TypeEleMat.Materials;
                    f.MaterialElementType = TypeElement;
                    // The dialog is modal and disposed afterwards. Nothing here refills the combos
                    // from what the user changed in it.
                    f.ShowDialog();
                }
            }
        }
        #endregion

        #region Rename Related Table

        /// <summary>
        /// Renames a material key through MaterialsHelper.RenameMatKey and, when that succeeds,
        /// reloads the tables that refer to the key. Returns true only after the reloads finish. A
        /// failed rename or any SystemException returns false, and an exception also shows an error
        /// box.
        /// </summary>
        private bool RenameRelatedTable(string OldValue, string NewValue)
        {
            try
            {
                if (MaterialsHelper.RenameMatKey(OldValue, NewValue))
                {
                    //Update related tables
                    this.mATSUPPTableAdapter.FillBySupplier(dataSet1.MATSUPP);
                    // StoreDataTable keeps separate copies of MATSUPP, MATCONTI and MATKTMKM3, so
                    // they are copied again after each refill to hold the new key. MATACT is
                    // refilled without a stored copy.
                    StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();

                    this.mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                    StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();

                    this.mATKTMKM3TableAdapter.Fill(dataSet1.MATKTMKM3);
                    StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();

                    this.mATACTTableAdapter.Fill(dataSet1.MATACT);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// Every drag over the grid is shown as a copy, whatever data it carries.
        /// </summary>
        private void grid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        #region change Value
        /// <summary>
        /// Wires save-button tracking onto every control of frm, nested ones included. Each call
        /// adds another subscription, so repeated calls run the handlers more than once per event.
        /// </summary>
        public void ChangeValueControl(Form frm)
        {
            AssignHandlersForControlCollection(frm.Controls);
        }

        /// <summary>
        /// Walks the collection recursively through HasChildren, so controls inside panels, tabs
        /// and group boxes are reached too.
        /// </summary>
        private void AssignHandlersForControlCollection(Control.ControlCollection coll)
        {
            foreach (Control c in coll)
            {
                if (c is CheckBox)
                {
                    (c as CheckBox).Click += Change_Value;
                }
                if (c is RadioButton)
                {
                    (c as RadioButton).Click += Change_Value;
                }
                if (c is TextBox)
                {
                    (c as TextBox).KeyPress += TextBox_KeyPress;
                }
                // cmbMS_O_UN is the one combo left out, so closing its drop-down does not enable
                // saving.
                if (c is ComboBox && c.Name != "cmbMS_O_UN")
                {
                    (c as ComboBox).DropDownClosed += Change_Value;
                }
                if (c is NumericUpDown)
                {
                    (c as NumericUpDown).Click += Change_Value;
                }
                // Recursion runs for any control with children, including the kinds handled above,
                // since a control can be both an input and a container.
                if (c.HasChildren)
                    AssignHandlersForControlCollection(c.Controls);
            }
        }

        private void Change_Value(object sender, System.EventArgs e)
        {
            btnSave.Enabled = true;
        }
        #endregion

        #region table Suppliers

        /// <summary>
        /// DataGridView reuses its editing controls from cell to cell, so each handler is removed
        /// before it is added. That keeps exactly one subscription however many cells get edited.
        /// </summary>
        private void dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgv_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgv_PreviewKeyDown);
            }

            if (e.Control is ComboBox)
            {
                ComboBox ceb = e.Control as ComboBox;
                ceb.DropDownClosed -= new EventHandler(DropDownClosed);
                ceb.DropDownClosed += new EventHandler(DropDownClosed);
            }
        }

        private void DropDownClosed(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Any key except F9 without Ctrl, or Ctrl+V, enables saving. F9 alone and every other Ctrl
        /// combination, such as Ctrl+C, leave btnSave unchanged.
        /// </summary>
        private void dgv_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.F9 && !e.Control)
            {
                btnSave.Enabled = true;
                return;
            }
            if (e.Control)
            {
                if (e.KeyCode == Keys.V)
                    btnSave.Enabled = true;                
            }
        }
        #endregion

        #region lbl Prevzem

        private void lblPrevzem_MouseClick(object sender, MouseEventArgs e)
        {
            // The acceptance form opens only while the label shows this exact text. Any other text
            // makes the click do nothing.
            if (lblPrevzem.Text == "Je v prevzemu")
            {
                // getFilter returns an OR list of MD_ID terms for the documents that contain the
                // current material, or an empty string when there is none.
                string filter = this.getFilter();
                using (FormAcceptance formAcceptance = new FormAcceptance(filter))
                {
                    formAcceptance.ShowDialog();
                }
            }
        }
        #endregion

        #region methods
        public void EnableSaveButton()
        {
            btnSave.Enabled = true;
        }
        #endregion

        #region Translation
        /// <summary>
        /// Ctrl+P opens the translation editor for the current material. ModifierKeys must be
        /// exactly Control, so Ctrl+Shift+P or Ctrl+Alt+P do nothing.
        /// </summary>
        private void textMAT_DESC_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (ModifierKeys == Keys.Control)
                    if (e.KeyCode == Keys.P)
                    {
                        using (FormTranslateMaterials formTransMat = new FormTranslateMaterials())
                        {
                            // A null current row ends the handler inside the using block, so the
                            // unused translation form is still disposed.
                            DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                            if (currentRow == null)
                                return;

                            // Key, descriptions, macro and units are passed as strings. A DBNull
                            // column becomes an empty string through ToString.
                            formTransMat.MatKey = currentRow["MAT_KEY"].ToString();

                            formTransMat.MatDesc = currentRow["MAT_DESC"].ToString();
                            formTransMat.MatDesc2 = currentRow["MAT_DESC2"].ToString();
                            formTransMat.MatMacro = currentRow["MAT_MAC"].ToString();

                            formTransMat.MatWorkUnit = currentRow["MAT_W_UN"].ToString();
                            formTransMat.MatOrderUnit = currentRow["MAT_O_UN"].ToString();

                            if (formTransMat.ShowDialog() == DialogResult.OK)
                            {
                                // The translated texts go into the bound text boxes. Validate and
                                // EndEdit then push them into the row before Update writes
                                // MATERIALS to the database.
                                textMAT_DESC.Text = formTransMat.MatDesc;
                                textMAT_DESC2.Text = formTransMat.MatDesc2;
                                this.Validate();
                                mATERIALSBindingSource.EndEdit();
                                this.mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                                // MATCONTI and MATSUPP are refilled after the write so that
                                // related grids show the saved descriptions.
                                this.mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                                this.mATSUPPTableAdapter.FillBySupplier(dataSet1.MATSUPP);
                                // The update has saved the whole row, so nothing is left to save;
                                // a cancelled dialog leaves the save button as it was.
                                btnSave.Enabled = false;
                            }
                        }
                    }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region btnMAT_GROUP/ btnMAT_LAYER
        /// <summary>
        /// Lets the user pick the material's group in the host CAD's own dialog. Outside the host
        /// the button does nothing.
        /// </summary>
        private void btnMAT_GROUP_Click(object sender, EventArgs e)
        {
            if (!Global.Params.InMegaCAD)
                return;

            DataRowView currentRow =
                (DataRowView)mATERIALSBindingSource.Current;
            if (currentRow == null)
                return;
            // The starting value is read back from the button text and not from the row, so the
            // text has to stay in the format AttributeToString writes.
            uint attr = Megacad.ParseAttribute(btnMAT_GROUP.Text);
            uint chosenAttr = Megacad.Call.DoGroupDlg(attr);
            // If the dialog returns the same attribute, the row and btnSave are left untouched.
            if (chosenAttr == attr)
                return;
            // The uint goes into the row and the button shows it formatted, so a later click reads
            // it back from that text.
            currentRow["MAT_GROUP"] = chosenAttr;
            btnMAT_GROUP.Text = Megacad.AttributeToString(chosenAttr, "G");
            btnSave.Enabled = true;
        }
        /// <summary>
        /// Same flow as the group button, for the layer attribute, shown through AttributeToString
        /// with "L".
        /// </summary>
        private void btnMAT_LAYER_Click(object sender, EventArgs e)
        {
            if (!Global.Params.InMegaCAD)
                return;

            DataRowView currentRow =
                (DataRowView)mATERIALSBindingSource.Current;
            if (currentRow == null)
                return;
            uint attr = Megacad.ParseAttribute(btnMAT_LAYER.Text);
            uint chosenAttr = Megacad.Call.DoLayerDlg(attr);
            if (chosenAttr == attr)
                return;
            currentRow["MAT_LAYER"] = chosenAttr;
            btnMAT_LAYER.Text = Megacad.AttributeToString(chosenAttr, "L");
            btnSave.Enabled = true;
        }
        #endregion

        #region Dialog
        //**File Name Hatch
        private void txtMAT_MATHATCH_Button_Click(object sender, EventArgs e)
        {
            // The hatch picker starts at the current name, and the text is changed only when the
            // dialog returns OK.
            try
            {
                using (FormMaterialHatchDB formMaterialHatchDB = new FormMaterialHatchDB())
                {
                    formMaterialHatchDB.NameValue = txtMAT_MATHATCH.Text;
                    if (formMaterialHatchDB.ShowDialog() == DialogResult.OK)
                    {
                        txtMAT_MATHATCH.Text = formMaterialHatchDB.NameValue;
                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        // Material no Edge (button)
        private void txtMAT_MC_MAT_NO_EDGE_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or null lookup result is treated as no choice, so the text box and
                // btnSave stay as they were.
                string FileName = Material.MegacadMaterialLookup(txtMAT_MC_MAT_NO_EDGE.Text);
                if (!string.IsNullOrEmpty(FileName))
                {
                    txtMAT_MC_MAT_NO_EDGE.Text = FileName;
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region TextBox_KeyPress
        // Enable Save Button on Text Change
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Search and filter boxes, and the two listed number/key boxes, never enable saving.
            // Neither do character codes 13 (carriage return) and 3.
            if (((TextBox)sender).Name == "txtFilterCode" || ((TextBox)sender).Name == "txtFilterDesc" ||
                ((TextBox)sender).Name == "txtFilterCode2" || ((TextBox)sender).Name == "txtFilterDesc2" ||
                ((TextBox)sender).Name == "textBoxMS_SUPP_NR" || ((TextBox)sender).Name == "txtMAT_MANUF_KEY" ||
                e.KeyChar == 13 || e.KeyChar == 3)
                return;
            else
            {
                // Every key that reaches this point enables btnSave, whether or not the box is in
                // this list. The two branches end the same way.
                if (((TextBox)sender).Name == "textMS_SUPP_KEY" ||
                    ((TextBox)sender).Name == "textMS_SUPP_NR" ||
                    ((TextBox)sender).Name == "textMS_MAT_DESC" ||
                    ((TextBox)sender).Name == "textMS_PRICE_DISC" ||
                    ((TextBox)sender).Name == "textMS_DISCOUNT" ||
                    ((TextBox)sender).Name == "textMS_DISCOUNT2" ||
                    ((TextBox)sender).Name == "textMS_DISCOUNT3" ||
                    ((TextBox)sender).Name == "textMS_DISCOUNT4" ||
                    ((TextBox)sender).Name == "textMS_PRICE" ||
                    ((TextBox)sender).Name == "textMS_FACT" ||
                    ((TextBox)sender).Name == "textMS_ADDCHGP" ||
                    ((TextBox)sender).Name == "textMS_SUPP_COST" ||
                    ((TextBox)sender).Name == "textMS_FACT" ||
                    ((TextBox)sender).Name == "textMS_F_LEN" ||
                    ((TextBox)sender).Name == "textMS_F_WID" ||
                    ((TextBox)sender).Name == "textMS_F_THK" ||
                    ((TextBox)sender).Name == "textMAT_W_PRICE")
                {
                    btnSave.Enabled = true;
                    return;
                }
                else
                    btnSave.Enabled = true;
            }
        }
        #endregion

        #region Method for Tables

        /// <summary>
        /// Limits the materials list to the materials that supplier msSuppNr delivers. An empty
        /// number, or a supplier with no MATSUPP rows, removes the filter, so every material is
        /// shown again rather than none.
        /// </summary>
        public void FilterMatSupp(string msSuppNr)
        {
            if (string.IsNullOrEmpty(msSuppNr))
            {
                mATERIALSBindingSource.RemoveFilter();
                return;
            }

            string outStr = string.Empty;
            using (FbConnection cnn = new FbConnection(Global.DB.ConnectionString))
            {
                // Open the connection and create a command
                cnn.Open();

                // The supplier number is bound as a parameter. The keys that come back are put
                // into the filter text after going through Quoted().
                using (FbCommand cmd = new FbCommand("SELECT MS_MAT_KEY FROM MATSUPP WHERE MS_SUPP_NR = @SuppNr", cnn))
                {
                    cmd.Parameters.AddWithValue("@SuppNr", msSuppNr);
                    // Execute the command producing an FbDataReader object.
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // The keys are joined with commas. Two rows give "MAT_KEY IN (k1,k2)",
                            // with each k being the Quoted() form of a key.
                            if (string.IsNullOrEmpty(outStr))
                                outStr = rdr["MS_MAT_KEY"].ToString().Quoted();
                            else
                                outStr = outStr + "," + rdr["MS_MAT_KEY"].ToString().Quoted();
                        }
                        // Always call Close when done reading.
                        rdr.Close();
                    }
                }
                // Close connections
                cnn.Dispose();
            }
            // DataView filters support IN with a literal list, so the filter is worked out in
            // memory on the rows already loaded.
            if (!string.IsNullOrEmpty(outStr))
                mATERIALSBindingSource.Filter = "MAT_KEY IN (" + outStr + ")";
            else
                mATERIALSBindingSource.RemoveFilter();
        }

        /// <summary>
        /// Builds a DataView filter that keeps rows whose matArtX column equals TabPage and whose
        /// matDescField matches search. Spaces mean every word must match (AND) and '+' means any
        /// of the alternatives may match (OR). The search text is put into LIKE '%...%' as typed.
        /// </summary>
        private void SetFilter(int TabPage, string search, string matArtX, string matDescField)
        {
            string[] splitSpace = search.Split(' ');
            string[] splitPlus = search.Split('+');
            // Only '+' is present. For example, "oak+beech" with TabPage 3 and matArtX "MAT_ART1"
            // gives "( F LIKE '%oak%' OR F LIKE '%beech%' ) AND MAT_ART1 = 3". The spaces block
            // inside this branch never runs here.
            if (splitSpace.Length == 1 && splitPlus.Length > 1)
            {
                // The filter is removed first because SplitPlus and SplitSpace append to any
                // filter already set.
                mATERIALSBindingSource.RemoveFilter();
                if (splitSpace.Length > 1)
                {
                    SplitSpace(splitSpace, matDescField);
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND " + matArtX + " = " + TabPage;
                }
                if (splitPlus.Length > 1)
                {
                    SplitPlus(splitPlus, matDescField);
                    // The OR chain is put in parentheses because AND binds tighter than OR.
                    // Without them, the level test would apply only to the last alternative.
                    mATERIALSBindingSource.Filter = "( " + mATERIALSBindingSource.Filter + " ) AND " + matArtX + " = " + TabPage;
                }
            }
            else if (splitSpace.Length > 1 && splitPlus.Length == 1)
            {
                mATERIALSBindingSource.RemoveFilter();
                if (splitSpace.Length > 1)
                {
                    SplitSpace(splitSpace, matDescField);
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND " + matArtX + " = " + TabPage;
                }
                if (splitPlus.Length > 1)
                {
                    SplitPlus(splitPlus, matDescField);
                    mATERIALSBindingSource.Filter = "( " + mATERIALSBindingSource.Filter + " ) AND " + matArtX + " = " + TabPage;
                }
            }
            else if (splitSpace.Length > 1 && splitPlus.Length > 1)
            {
                mATERIALSBindingSource.RemoveFilter();
                string outStr = string.Empty;
                // Repeated spaces produce empty words, and those become LIKE '%%', which matches
                // every non-null description.
                foreach (string s in splitSpace)
                {
                    string term = string.Empty;
                    if (s.Contains("+"))
                    {
                        foreach (string ss in s.Split('+'))
                        {
                            if (string.IsNullOrEmpty(term))
                                term = "(" + matDescField + " LIKE '%" + ss + "%'";
                            else
                                term = term + " OR " + matDescField + " LIKE '%" + ss + "%'";
                        }
                        term = term + ")";
                    }
                    else
                    {
                        term = "(" + matDescField + " LIKE '%" + s + "%')";
                    }
                    outStr = string.IsNullOrEmpty(outStr) ? term : outStr + " AND " + term;
                }
                mATERIALSBindingSource.Filter = outStr + " AND " + matArtX + " = " + TabPage;
            }
            else
            {
                // No space and no '+': a single LIKE on the whole text, with the level test placed
                // first.
                mATERIALSBindingSource.Filter = matArtX + " = " + TabPage + " AND " + matDescField + " LIKE '%" + search + "%'";
            }
        }

        /// <summary>
        /// Appends every item to the current filter as an OR of LIKE terms. It depends on the
        /// caller having removed the previous filter first, or the new terms are chained onto the
        /// old one.
        /// </summary>
        private void SplitPlus(string[] splitPlus, string matDescField)
        {
            foreach (string spl in splitPlus)
            {
                if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    mATERIALSBindingSource.Filter = matDescField + " LIKE '%" + spl + "%'";
                else
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " OR " + matDescField + " LIKE '%" + spl + "%'";
            }
        }

        /// <summary>
        /// Same as SplitPlus, but joins the terms with AND so that every word has to occur in the
        /// description.
        /// </summary>
        private void SplitSpace(string[] splitSpace, string matDescField)
        {
            foreach (string spl in splitSpace)
            {
                if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    mATERIALSBindingSource.Filter = matDescField + " LIKE '%" + spl + "%'";
                else
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND " + matDescField + " LIKE '%" + spl + "%'";
            }
        }

        //TableMaterials
        private string getFilter()
        {
            // Collects the MATERIALDOCLINE document ids that refer to the current material and
            // returns them as an OR list, for example "MD_ID=5 OR MD_ID=9". Returns an empty
            // string when there is no current row or no matching line.
            string outStr = string.Empty;
            DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
            if (currentRow == null)
                return string.Empty;
            try
            {
                using (FbConnection cnn = new FbConnection(Global.DB.ConnectionString))
                {
                    // Open the connection and create a command
                    cnn.Open();

                    using (FbCommand cmd = new FbCommand(" SELECT MDL_MD_ID " +
                                                         " FROM MATERIALDOCLINE " +
                                                         " WHERE MDL_MAT_KEY = @MatKey", cnn))
                    {
                        // MDL_MD_ID values are put into the text unquoted, so the result is meant
                        // for a numeric MD_ID column.
                        cmd.Parameters.AddWithValue("@MatKey", currentRow["MAT_KEY"].ToString());
                        // Execute the command producing an FbDataReader object.
                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                if (string.IsNullOrEmpty(outStr))
                                    outStr = "MD_ID=" + rdr["MDL_MD_ID"];
                                else
                                    outStr = outStr + " OR MD_ID=" + rdr["MDL_MD_ID"];
                            }
                            // Always call Close when done reading.
                            rdr.Close();
                        }
                    }
                    // Close connections
                    cnn.Dispose();

                }
            }
            catch (SystemException ex)
            {
                // After an error the box is shown and whatever had been built before the failure
                // is returned.
                MessageBoxes.ShowErrorException(ex);
            }
            return outStr;
        }
        #endregion

        #region Copy to Clipboard

        /// <summary>
        /// Copies the grid's selected rows to the clipboard as tab-separated text, with a header
        /// line of column DataPropertyName values. Visible columns are written in display order.
        /// </summary>
        private void CopyToClipboard(VellavikGridView dgv)
        {
            try
            {
                // Selecting everything changes the user's current selection as a side effect. The
                // last row is then excluded from the copy.
                Clipboard.Clear();
                dgv.SelectAll();
                if (dgv.RowCount > 0)
                {
                    var row = dgv.Rows[dgv.RowCount - 1];
                    row.Selected = false;
                }

                string sCopy = string.Empty;

                DataGridViewColumn column = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                do
                {
                    // The header uses DataPropertyName, not the caption, so the text can be mapped
                    // back to data columns. AddToCell reads these names as column keys.
                    sCopy = sCopy + column.DataPropertyName + "\t";
                    column = dgv.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                } while (column != null);


                // Removes the tab after the last column so each line has exactly one field per
                // visible column.
                sCopy = sCopy.Substring(0, sCopy.Length - 1);
                sCopy += Environment.NewLine;
                foreach (DataGridViewRow dr in dgv.Rows)
                {
                    column = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (dr.Selected)
                    {
                        do
                        {
                            // A null cell value writes nothing, only the separator. An empty
                            // string, which includes DBNull, writes "EmptyField", which AddToCell
                            // turns back into DBNull.
                            if (dr.Cells[column.Index].Value != null)
                            {
                                if (string.IsNullOrEmpty(dr.Cells[column.Index].Value.ToString()))
                                    sCopy += "EmptyField";
                                else
                                    sCopy += dr.Cells[column.Index].Value.ToString();
                            }
                            sCopy += "\t";
                            column = dgv.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                        } while (column != null);
                        sCopy = sCopy.Substring(0, sCopy.Length - 1);
                        sCopy += Environment.NewLine;
                    }
                }
                Clipboard.SetText(sCopy);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Puts one pasted field into drToAdd. The column name comes from sCells[i] and the value
        /// from value[i], after "\r" and replace are removed from the name. An empty name skips the
        /// field, and the value "EmptyField" is stored as DBNull.
        /// </summary>
        private static void AddToCell(string[] sCells, string[] value, DataRow drToAdd, int i, string replace)
        {
            if (!string.IsNullOrEmpty(sCells[i].Replace("\r", "").Replace(replace.ToString(), "")))
            {
                // The "EmptyField" check strips both "\r" and replace from the value, but the
                // stored value has only "\r" removed.
                if (value[i].ToString().Replace("\r", "").Replace(replace.ToString(), "").ToString() != "EmptyField")
                {
                    drToAdd[sCells[i].Replace("\r", "").Replace(replace.ToString(), "")] = value[i].ToString().Replace("\r", "").ToString();
                }
                else
                {
                    drToAdd[sCells[i].Replace("\r", "").Replace(replace.ToString(), "")] = DBNull.Value;
                }
            }
        }

        #endregion

        #region Method to Set Color
        /// <summary>
        /// A left click edits the material colour, stored in MAT_COL as an ARGB int. Inside the
        /// host CAD its colour dialog is used. Otherwise the standard ColorDialog is used.
        /// </summary>
        private void panelMAT_COL_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView currentRow = (DataRowView)mATERIALSBindingSource.Current;
                if (currentRow == null)
                    return;
                if (e.Button == MouseButtons.Left)
                {
                    if (Global.Params.InMegaCAD)
                    {
                        // The row's stored int is turned into a Color to start the host dialog. A
                        // value that is not a number relies on MtConvert.StrToInt.
                        Color c = Color.FromArgb(
                            MtConvert.StrToInt(currentRow["MAT_COL"].ToString()));
                        c = Megacad.Call.DoColourDlg(c);

                        Label lblColor = CreateLblCOL();

                        // When the host dialog returns its invalid colour, the colour is treated
                        // as unset: the panel shows a "###" label on the default background and
                        // MAT_COL is set to 0.
                        if (c == Megacad.Call.InvalidColor())
                        {
                            panelMAT_COL.Controls.Clear();
                            panelMAT_COL.BackColor = SystemColors.Control;

                            lblColor.BackColor = SystemColors.Control;
                            lblColor.Text = "###";
                            lblColor.ForeColor = Color.Black;

                            panelMAT_COL.Controls.Add(lblColor);

                            currentRow["MAT_COL"] = 0;

                        }
                        else
                        {
                            panelMAT_COL.Controls.Clear();
                            panelMAT_COL.BackColor = c;

                            // For a valid colour, any "###" label is removed and the panel shows
                            // the colour itself.
                            currentRow["MAT_COL"] = c.ToArgb();
                        }
                    }
                    else
                    {
                        DialogResult dR = colorDialog1.ShowDialog();
                        if (dR == DialogResult.OK)
                        {
                            currentRow["MAT_COL"] = colorDialog1.Color.ToArgb();
                            // The panel is repainted from the value just stored, so it shows
                            // exactly what will be saved.
                            panelMAT_COL.BackColor = Color.FromArgb(MtConvert.StrToInt(currentRow["MAT_COL"].ToString()));
                        }
                    }

                    // btnSave is enabled after any left click with a current row, even when a
                    // dialog was cancelled or the colour did not change.
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

    }
}
#endregion
