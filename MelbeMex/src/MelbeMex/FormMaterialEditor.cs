/*
 * Lets the user edit material rows in the grid. A double-click on a cell opens the picker that
 * fits its column: colour, layer or group dialogs, catalogue editors, image, hatch, path, or a
 * floating multiline memo box. Each picker writes its result into the row, commits the edit
 * through the grid's CurrencyManager and enables the navigator's save button, so the change is
 * saved later from the toolbar. Memo text goes straight to the database through SaveMemo, and the
 * cached memo table is updated too. The loaders fill Value/Text DataTables or lookup collections
 * from Firebird queries or from the DrillTypes enum. The handlers share
 * mATERIALSBindingSource.Current, the floating textBox and listBox, the mpCatalog field and the
 * save button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MegaRAY;
using FirebirdSql.Data.FirebirdClient;
using MPcatalogs = TalroNo.MPcatalogs;
using VelraLin.LanguageSupport;
using static VelraLin.LanguageSupport.LangSupp;
using AlsaZo;
using static AlsaZo.Megacad;
using VelraLin;

namespace MelbeMex
{
    public partial class FormMaterialEditor : Form
    {
        /// <summary>
        /// Opens the material-type dialog for the current row on a right-click. The extra name
        /// argument gives the index of the list that was clicked: only its digits are kept and
        /// parsed, so "listBox3" gives Sender 3 and "a1b2" gives 12.
        /// </summary>
        private void listBox_MouseDown(object sender, MouseEventArgs e, string name)
        {
            // Any other button is ignored, so a left-click keeps the list's normal selection
            // behaviour.
            if (e.Button ==
                MouseButtons.Right)
            {
                DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;

                // With no current row there is nothing to describe, so no dialog opens.
                if (drv == null)
                {
                    return;
                }

                // Each of the five type levels is set only when its column is non-empty, so the
                // object keeps its default value for each blank or DBNull column.
                MaterialElementType materialElementType = new MaterialElementType();
                if (!string.IsNullOrEmpty(drv["MAT_ART1"].ToString()))
                {
                    materialElementType.Art1 = MtConvert.StrToInt(((DataRowView)mATERIALSBindingSource.Current)["MAT_ART1"].ToString());
                }
                if (!string.IsNullOrEmpty(drv["MAT_ART2"].ToString()))
                {
                    materialElementType.Art2 = MtConvert.StrToInt(((DataRowView)mATERIALSBindingSource.Current)["MAT_ART2"].ToString());
                }
                if (!string.IsNullOrEmpty(drv["MAT_ART3"].ToString()))
                {
                    materialElementType.Art3 = MtConvert.StrToInt(((DataRowView)mATERIALSBindingSource.Current)["MAT_ART3"].ToString());
                }
                if (!string.IsNullOrEmpty(drv["MAT_ART4"].ToString()))
                {
                    materialElementType.Art4 = MtConvert.StrToInt(((DataRowView)mATERIALSBindingSource.Current)["MAT_ART4"].ToString());
                }
                if (!string.IsNullOrEmpty(drv["MAT_ART5"].ToString()))
                {
                    materialElementType.Art5 = MtConvert.StrToInt(((DataRowView)mATERIALSBindingSource.Current)["MAT_ART5"].ToString());
                }
                var st = string.Join("", name.ToCharArray().Where(char.IsDigit));
                materialElementType.Sender = MtConvert.StrToInt(st);

                // The dialog is told which table and which column names to use for id, parent id,
                // description and ordering index. These match the MATART query in LoadData.
                using (FormMatElemArt frm = new FormMatElemArt())
                {
                    frm.ID = "MA_ID";
                    frm.PAR_ID = "MA_PAR_ID";
                    frm.DESC = "MA_DESC";
                    frm.IDX = "MA_IDX";
                    frm.Table = "MATART";
                    frm.CaptionForm = LangSupp.Data.LoadString("MaterialsMenu.MaterialsArt", "Vrste materialov");
                    frm.TypeEleMat = TypeEleMat.Materials;
                    frm.MaterialElementType = materialElementType;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Saves the floating memo box to the database and then closes it. Any SystemException is
        /// shown to the user instead of being thrown further.
        /// </summary>
        private void btnSaveMemo_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;

                if (drv == null)
                {
                    return;
                }

                // MAT_ID is required here. The memo is written at once, outside the normal
                // save-button flow.
                SaveMemo(drv["MAT_ID"].ToString(), textBox.Text);

                DataGridViewCellValueEventArgs args = new DataGridViewCellValueEventArgs(dgvMaterialsEdit.CurrentCell.ColumnIndex, dgvMaterialsEdit.CurrentCell.RowIndex);
                // Calls the value-supply handler directly for the current cell's position, so the
                // grid logic that runs for that cell runs again after the save.
                dgvMaterialsEdit_CellValueNeeded(null, args);

                // Moves the current cell away and back, and only onto visible cells, because
                // setting an invisible cell as current throws. Example: in the last column c, if
                // c-1 is visible the focus goes to c-1 and then back to c. In another column it
                // goes to c+1 and back to c. If c+1 is hidden it goes to c-1 and stays there. Each
                // move raises CellEnter, which calls HideList.
                if (dgvMaterialsEdit.ColumnCount == dgvMaterialsEdit.CurrentCell.ColumnIndex + 1)
                {
                    if (dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex - 1, dgvMaterialsEdit.CurrentCell.RowIndex].Visible)
                    {
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex - 1, dgvMaterialsEdit.CurrentCell.RowIndex];
                    }

                    if (dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, dgvMaterialsEdit.CurrentCell.RowIndex].Visible)
                    {
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, dgvMaterialsEdit.CurrentCell.RowIndex];
                    }
                }
                else
                {
                    if (dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, dgvMaterialsEdit.CurrentCell.RowIndex].Visible)
                    {
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, dgvMaterialsEdit.CurrentCell.RowIndex];
                    }

                    if (dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex - 1, dgvMaterialsEdit.CurrentCell.RowIndex].Visible)
                    {
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex - 1, dgvMaterialsEdit.CurrentCell.RowIndex];
                    }
                }

                // Hides the box explicitly in case no cell move happened. The EndEdit and
                // EndCurrentEdit calls then push any pending grid edit into the bound DataRowView.
                textBox.Hide();
                dgvMaterialsEdit.EndEdit();
                CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                cm.EndCurrentEdit();
                mATERIALSBindingNavigatorSaveItem.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Stores the text as UTF-8 bytes in the MAT_MEMO blob of one MATERIALS row. The parameter
        /// size allows up to 2000000 bytes. The matid value is placed straight into both the SQL
        /// text and the DataTable filter, so it must be the row's key as held in MAT_ID.
        /// </summary>
        public void SaveMemo(string matid, string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);

            CollectionParametersSql coll = new CollectionParametersSql();
            ParametriSql par = new ParametriSql("MAT_MEMO", FbDbType.Binary, 2000000, data);
            coll.Add(par);
            // The parameter is named @MAT_MEMO in the SQL and "MAT_MEMO" in the collection.
            // ExecuteCmdSql is responsible for matching the two.
            SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_MEMO=@MAT_MEMO WHERE MAT_ID = " + matid, coll, false);

            // if they are already in datatable update memo, else no need
            // ce sta ze v datatable updejtaj memo, drugace ni potreno.
            var dr = StoreDataTable.dtMatMemo.Select("MAT_ID= '" + matid + "'").FirstOrDefault();
            // If no cached row matches, the cache is left as it is. That row is then loaded later
            // from the database, which now has the new value.
            if (dr != null)
            {
                dr["MAT_MEMO"] = data;
            }
            // Marks every row of the cached table as unchanged, so the edited memo does not show
            // up as a pending change in that table.
            StoreDataTable.dtMatMemo.AcceptChanges();
        }

        /// <summary>
        /// Discards the memo text by just hiding the box. Nothing is written, and the next
        /// double-click creates a new box.
        /// </summary>
        private void btnCancelMemo_Click(object sender, EventArgs e)
        {
            textBox.Hide();
        }

        /// <summary>
        /// Chooses a picker by the DataPropertyName of the clicked column. Most branches write the
        /// result into the grid cell by its column name, then call EndEdit and EndCurrentEdit to
        /// commit it into the bound row, refresh the grid and enable saving.
        /// </summary>
        private void dgvMaterialsEdit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;

                if (drv == null)
                {
                    return;
                }

                // A double-click on the row header has column index -1 and would fail the Columns
                // lookup below.
                if (e.ColumnIndex == -1)
                {
                    return;
                }

                DataGridViewRow row = dgvMaterialsEdit.Rows[dgvMaterialsEdit.CurrentCell.RowIndex];

                if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL")
                {
                    if (Global.Params.InMegaCAD)
                    {
                        // MAT_COL holds an ARGB integer. A blank or non-numeric value goes through
                        // StrToInt before Color.FromArgb.
                        Color mycolor = Color.FromArgb(MtConvert.StrToInt(drv["MAT_COL"].ToString()));
                        mycolor = Call.DoColourDlg(mycolor);
                        // If the host colour dialog returns its invalid colour, 0 is stored rather
                        // than leaving the old value.
                        if (mycolor == Call.InvalidColor())
                        {
                            row.Cells["dataGridViewTextBoxColumn7"].Value = 0;
                        }
                        else
                        {
                            row.Cells["dataGridViewTextBoxColumn7"].Value = mycolor.ToArgb();
                        }
                    }
                    else
                    {
                        // Outside the host, the standard dialog changes the value only on OK.
                        // Cancel leaves the cell as it was, although the commit below still runs.
                        DialogResult result = colorDialog1.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            row.Cells["dataGridViewTextBoxColumn7"].Value = colorDialog1.Color.ToArgb();
                        }
                    }

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL2")
                {
                    if (Global.Params.InMegaCAD)
                    {
                        // Same handling as MAT_COL, applied to the second colour column.
                        Color mycolor = Color.FromArgb(MtConvert.StrToInt(drv["MAT_COL2"].ToString()));

                        mycolor = Call.DoColourDlg(mycolor);
                        if (mycolor == Call.InvalidColor())
                        {
                            row.Cells["dataGridViewTextBoxColumn8"].Value = 0;
                        }
                        else
                        {
                            row.Cells["dataGridViewTextBoxColumn8"].Value = mycolor.ToArgb();
                        }
                    }
                    else
                    {
                        DialogResult result = colorDialog1.ShowDialog();
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            row.Cells["dataGridViewTextBoxColumn8"].Value = colorDialog1.Color.ToArgb();
                        }
                    }

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_MR_MAT")
                {
                    //Ce nimamo potrjene Poti
                    if (string.IsNullOrEmpty(Global.Params.MRpath))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMegaRAYPath", "V nastavitvah vnesite Pot za MegaRAY!"));
                        return;
                    }
                    //Ce Catalog se ni load-an
                    if (Global.MrCatalogGlobal == null)
                    {
                        Global.LoadMrCatalog();
                    }

                    // The editor reports its choice through the shared catalogue's SelectedItem,
                    // which is read only after OK.
                    using (FormMegaRayEditor frm = new FormMegaRayEditor(drv["MAT_MR_MAT"].ToString(), Global.MrCatalogGlobal))
                    {
                        DialogResult dialogResult = frm.ShowDialog();
                        if (dialogResult == DialogResult.OK)
                        {
                            row.Cells["dataGridViewTextBoxColumn29"].Value = Global.MrCatalogGlobal.SelectedItem.Name;
                        }
                    }

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_MP_MAT")
                {
                    // The TalroNo catalogue is created on first use and reused for the life of
                    // the form.
                    if (mpCatalog == null)
                    {
                        mpCatalog = new MPcatalogs();
                    }

                    using (TalroNo.FormTalroNoEditor frm = new TalroNo.FormTalroNoEditor(drv["MAT_MP_MAT"].ToString(), mpCatalog))
                    {

                        DialogResult dialogResult = frm.ShowDialog();
                        if (dialogResult == DialogResult.OK)
                        {
                            // Joins path and name, then turns each double backslash into a single
                            // one. For example, "lib\" plus "\stone" gives "lib\\stone", which
                            // becomes "lib\stone".
                            row.Cells["dataGridViewTextBoxColumn30"].Value = (mpCatalog.SelectedItem.Path + mpCatalog.SelectedItem.Name).Replace("\\\\", "\\");
                        }
                    }

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_MAC")
                {
                    // A throwaway TextBox carries the current value into MaterialsHelper.GetPath.
                    // The save button is passed along as well. Whatever text the box holds
                    // afterwards is written to the cell, even if it did not change.
                    TextBox txt = new TextBox();
                    txt.Text = drv["MAT_MAC"].ToString();
                    MaterialsHelper.GetPath(txt, mATERIALSBindingNavigatorSaveItem);

                    row.Cells["dataGridViewTextBoxColumn55"].Value = txt.Text;

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_IMAGE_ID")
                {
                    using (FormImages frm = new FormImages())
                    {
                        frm.MatKey = drv["MAT_KEY"].ToString();
                        if (frm.ShowDialog() == DialogResult.OK && frm.ImgId != 0)
                        {
                            // The id is written into the DataRowView itself, not through a grid
                            // cell, and then committed like the other branches.
                            drv["MAT_IMAGE_ID"] = frm.ImgId;

                            dgvMaterialsEdit.EndEdit();
                            CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                            cm.EndCurrentEdit();
                            dgvMaterialsEdit.Refresh();
                            mATERIALSBindingNavigatorSaveItem.Enabled = true;

                            // After the commit, the new picture is shown in the image cell and the
                            // row is made taller to fit it.
                            dgvMaterialsEdit.Rows[e.RowIndex].Cells["IMG_BLOB"].Value = frm.Picture.Image;
                            dgvMaterialsEdit.Rows[e.RowIndex].Height = 66;
                        }
                    }
                }
                else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_MATHATCH")
                {
                    using (FormMaterialHatchDB frm = new FormMaterialHatchDB())
                    {
                        frm.NameValue = drv["MAT_MATHATCH"].ToString();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Only an OK result writes and commits the hatch name. Cancel leaves
                            // the row untouched.
                            row.Cells["MAT_MATHATCH"].Value = frm.NameValue;
                            dgvMaterialsEdit.EndEdit();
                            CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                            cm.EndCurrentEdit();
                            dgvMaterialsEdit.Refresh();
                            mATERIALSBindingNavigatorSaveItem.Enabled = true;
                        }
                    }
                }
                else if (dgvMaterialsEdit.Columns[dgvMaterialsEdit.CurrentCellAddress.X].DataPropertyName == "MAT_GROUP")
                {
                    // Group and layer pickers exist only inside the host, so elsewhere the
                    // double-click does nothing.
                    if (!Global.Params.InMegaCAD)
                    {
                        return;
                    }

                    // The stored value is parsed as an unsigned integer, with 0xF0000000u as the
                    // second argument. That same value is then offered to the dialog and compared
                    // with its result.
                    uint def = MtConvert.StrToUIntDef(drv["MAT_GROUP"].ToString(), 0xF0000000u);
                    uint groupValue = Call.DoGroupDlg(def);
                    // If the dialog returns the value it was given, nothing is written, committed
                    // or marked for saving.
                    if (groupValue == def)
                    {
                        return;
                    }

                    // The value is set both in the row and in the cell, so the grid shows it
                    // before the commit.
                    drv["MAT_GROUP"] = groupValue;
                    row.Cells["MAT_GROUP"].Value = groupValue;

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[dgvMaterialsEdit.CurrentCellAddress.X].DataPropertyName == "MAT_LAYER")
                {
                    if (!Global.Params.InMegaCAD)
                    {
                        return;
                    }

                    // Same flow as MAT_GROUP, applied to the layer value.
                    uint def = MtConvert.StrToUIntDef(drv["MAT_LAYER"].ToString(), 0xF0000000u);
                    uint layerValue = Call.DoLayerDlg(def);
                    if (layerValue == def)
                    {
                        return;
                    }

                    drv["MAT_LAYER"] = layerValue;
                    row.Cells["MAT_LAYER"].Value = layerValue;

                    dgvMaterialsEdit.EndEdit();
                    CurrencyManager cm = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                    cm.EndCurrentEdit();
                    dgvMaterialsEdit.Refresh();
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else if (dgvMaterialsEdit.Columns[dgvMaterialsEdit.CurrentCell.ColumnIndex].DataPropertyName == "MAT_MEMO1")
                {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMaterialEditor));
                    Button editButton = new Button();
                    editButton.Image = (Image)(resources.GetObject("btnOK.Image"));
                    editButton.AutoSize = false;
                    editButton.Size = new Size(22, 22);
                    editButton.ImageAlign = ContentAlignment.MiddleCenter;
                    editButton.Cursor = Cursors.Default;
                    editButton.BackColor = Color.Transparent;
                    editButton.Click += new EventHandler(btnSaveMemo_Click);

                    Button deleteButton = new Button();
                    deleteButton.Image = (Image)(resources.GetObject("bindingNavigatorDeleteItem.Image"));
                    deleteButton.AutoSize = false;
                    deleteButton.Size = new Size(22, 22);
                    deleteButton.ImageAlign = ContentAlignment.MiddleCenter;
                    deleteButton.Cursor = Cursors.Default;
                    deleteButton.BackColor = Color.Transparent;
                    deleteButton.Click += new EventHandler(btnCancelMemo_Click);

                    // Only one memo box is used at a time. The previous one is hidden before the
                    // field is pointed at a new box.
                    if (textBox != null)
                    {
                        textBox.Hide();
                    }
                    textBox = new TextBox();
                    Rectangle r = dgvMaterialsEdit.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    // The box is parented to the form, not to the grid, so it can extend past the
                    // cell's row.
                    textBox.Parent = this;
                    textBox.Multiline = true;
                    textBox.ScrollBars = ScrollBars.Both;
                    // Width is the column width scaled for DPI minus 2. Height is 175 scaled. Top
                    // is 90 scaled below the bottom of the cell.
                    textBox.Size = new Size(Global.DpiRecalc(dgvMaterialsEdit.Columns[dgvMaterialsEdit.CurrentCell.ColumnIndex].Width) - 2, Global.DpiRecalc(175));
                    textBox.Left = r.Left;
                    textBox.Top = Global.DpiRecalc(90) + r.Top + r.Height;
                    // Clips the box to the form's client area. For example, with client height
                    // 600, a top of 480 and a height of 175, the bottom would be at 655, so the
                    // height becomes 120.
                    if (textBox.Top + textBox.Height > ClientSize.Height)
                    {
                        textBox.Height = ClientSize.Height - textBox.Top;
                    }
                    textBox.BringToFront();
                    editButton.Parent = textBox;
                    deleteButton.Parent = textBox;
                    // Both buttons sit inside the box at its bottom-right: OK at 48 and cancel at
                    // 25 scaled pixels from the right edge, both 24 scaled pixels above the
                    // bottom.
                    editButton.Location = new Point(textBox.ClientSize.Width - Global.DpiRecalc(48), textBox.ClientSize.Height - Global.DpiRecalc(24));
                    deleteButton.Location = new Point(textBox.ClientSize.Width - Global.DpiRecalc(25), textBox.ClientSize.Height - Global.DpiRecalc(24));
                    if (dgvMaterialsEdit.CurrentCell.Value != null && !string.IsNullOrEmpty(dgvMaterialsEdit.CurrentCell.Value.ToString()))
                    {
                        textBox.Text = dgvMaterialsEdit.CurrentCell.Value.ToString();
                    }

                    textBox.Focus();
                    // Places the caret after the existing text so typing appends to it.
                    textBox.SelectionStart = textBox.Text.Length;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs after every double-click, including early returns and errors, so sKey is
                // always cleared.
                Key.sKey = string.Empty;
            }
        }

        /// <summary>
        /// Entering any cell closes the drop-down list and the memo box. This also covers the cell
        /// moves made after a memo save.
        /// </summary>
        private void dgvMaterialsEdit_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            HideList();
        }

        /// <summary>
        /// Each control is checked for null because it may not have been created yet.
        /// </summary>
        public void HideList()
        {
            if (listBox != null)
            {
                listBox.Hide();
            }

            if (textBox != null)
            {
                textBox.Hide();
            }
        }

        /// <summary>
        /// Copies the list's selected value into the current cell and returns focus to the grid.
        /// Without a current cell the click is ignored and the list stays open.
        /// </summary>
        private void listBoxMaterials_Click(object sender, EventArgs e)
        {
            if (dgvMaterialsEdit.CurrentCell != null)
            {
                dgvMaterialsEdit.CurrentCell.Value = listBox.SelectedValue;
                dgvMaterialsEdit.Focus();
                listBox.Hide();
                mATERIALSBindingNavigatorSaveItem.Enabled = true;
            }
        }

        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Selection follows the mouse. IndexFromPoint returns -1 when the pointer is not over
            // an item, which clears the selection.
            listBox.SelectedIndex = listBox.IndexFromPoint(e.Location);
        }

        /// <summary>
        /// Returns the child types of one MATART entry as Value/Text rows, ordered by MA_IDX. For a
        /// null or empty id it returns a table without even the Value and Text columns.
        /// </summary>
        private DataTable LoadData(string maId)
        {
            DataTable data = new DataTable();

            if (string.IsNullOrEmpty(maId))
            {
                return data;
            }

            data.Columns.Add(new DataColumn("Value", typeof(int)));
            data.Columns.Add(new DataColumn("Text", typeof(string)));

            using (FbConnection sqlConnection = new FbConnection(Global.DB.ConnectionString))
            {
                sqlConnection.Open();

                using (FbCommand sqlCommand = new FbCommand(" SELECT MA_ID, MA_DESC " +
                                                              " FROM MATART " +
                                                              " WHERE MA_PAR_ID = @MA_PAR_ID " +
                                                              " ORDER BY MA_IDX "
                                                               , sqlConnection)
                )
                {
                    // The parent id is passed as a parameter, not placed into the SQL text.
                    sqlCommand.Parameters.AddWithValue("@MA_PAR_ID", maId);

                    // Data reader, much faster
                    using (FbDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            DataRow row = data.NewRow();
                            // MA_ID goes through StrToInt, so Value is an int. This matches the
                            // MAT_ART columns parsed in listBox_MouseDown.
                            row["Value"] = MtConvert.StrToInt(sqlReader["MA_ID"].ToString());
                            row["Text"] = sqlReader["MA_DESC"].ToString();
                            data.Rows.Add(row);
                        }
                        sqlReader.Close();
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Each unit key is used as both the stored value and the shown text, ordered ascending.
        /// </summary>
        private DataTable LoadUnits()
        {
            DataTable data = new DataTable();

            data.Columns.Add(new DataColumn("Value", typeof(string)));
            data.Columns.Add(new DataColumn("Text", typeof(string)));

            using (FbConnection sqlConnection = new FbConnection(Global.DB.ConnectionString))
            {
                sqlConnection.Open();

                using (FbCommand sqlCommand = new FbCommand("SELECT UN_KEY FROM UNITS ORDER BY UN_KEY ASCENDING"
                                                                , sqlConnection))
                {
                    // Data reader, much faster
                    using (FbDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            DataRow row = data.NewRow();
                            row["Value"] = sqlReader["UN_KEY"].ToString();
                            row["Text"] = sqlReader["UN_KEY"].ToString();
                            data.Rows.Add(row);
                        }
                        sqlReader.Close();
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Builds Value/Text rows from DrillTypes, using each member's DescriptionEx text. Every
        /// member needs that attribute, because a missing one gives null and reading Description
        /// then throws.
        /// </summary>
        private DataTable LoadDrill()
        {
            DataTable data = new DataTable();

            data.Columns.Add(new DataColumn("Value", typeof(int)));
            data.Columns.Add(new DataColumn("Text", typeof(string)));

            var list = Enum.GetValues(typeof(DrillTypes))
                .Cast<Enum>()
                .Select(value => new
                {
                    (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description,
                    value
                }).ToList();

            // Enum.GetValues orders members by value. This call drops the entries at zero-based
            // positions 14 and 15 of that order, and it needs at least 16 members.
            list.RemoveRange(14, 2);

            foreach (var item in list)
            {
                DataRow row = data.NewRow();
                row["Value"] = Convert.ToInt32(item.value);
                row["Text"] = item.Description;
                data.Rows.Add(row);
            }

            return data;
        }

        /// <summary>
        /// Lists each router group name once, in ascending order, for use as a string Value/Text
        /// list.
        /// </summary>
        private DataTable LoadRoutersGroup()
        {
            DataTable data = new DataTable();

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                using (FbDataAdapter cmd =
                    new FbDataAdapter(
                        "SELECT DISTINCT RG_NAME FROM ROUTERSGROUPS ORDER BY RG_NAME ASC", conn))
                {
                    DataSet ds = new DataSet();
                    cmd.Fill(ds, "ROUTERSGROUPS");

                    data.Columns.Add(new DataColumn("Value", typeof(string)));
                    data.Columns.Add(new DataColumn("Text", typeof(string)));
                    // An empty first row, with both fields DBNull, gives the list a blank choice
                    // before the names.
                    data.Rows.Add();

                    // The adapter fills only the ROUTERSGROUPS table, so this outer loop has a
                    // single table to go through.
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            data.Rows.Add(row["RG_NAME"].ToString(), row["RG_NAME"].ToString());
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Adds every MATART id and description to MatArt, in no set order. The MA_ID field must be
        /// a 32-bit integer, because the (int) unboxing cast throws for any other type.
        /// </summary>
        private void FillMatArt()
        {
            using (FbConnection sqlConnection = new FbConnection(Global.DB.ConnectionString))
            {
                sqlConnection.Open();

                using (FbCommand sqlCommand = new FbCommand("SELECT MA_ID, MA_DESC " +
                                                            "FROM MATART"
                                                             , sqlConnection)
               )
                {
                    using (FbDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            MatArt.Add((int)sqlReader["MA_ID"], sqlReader["MA_DESC"].ToString());
                        }
                        sqlReader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same filtered DrillTypes list as LoadDrill and adds each member's int value
        /// with its description to DrillType. The same attribute and 16-member conditions apply.
        /// </summary>
        private void FillDrillType()
        {
            var list = Enum.GetValues(typeof(DrillTypes))
                .Cast<Enum>()
                .Select(value => new
                {
                    (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description,
                    value
                }).ToList();
            list.RemoveRange(14, 2);

            foreach (var item in list)
            {
                var val = Convert.ToInt32(item.value);
                DrillType.Add(val, item.Description);
            }
        }

        /// <summary>
        /// On this grid only the drop-down list is hidden. An open memo box stays visible.
        /// </summary>
        private void dgvMATSUPP_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (listBox != null)
            {
                listBox.Hide();
            }
        }
    }
}
