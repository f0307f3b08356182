/*
 * Implements the element editor form: a grid bound to ELEMENTS rows, with pop-up pick lists,
 * display formatting, memo editing, a five-level tab filter and saving back to a Firebird
 * database. Clicking a classification or production-type cell builds a ListBox from ELEMART child
 * rows or from the ProductionTypes enum. Clicking an item in that list writes its value into the
 * cell and enables the save button. CellFormatting turns stored ids into text through the ElemArt
 * and ProductionType lookups, which FillMatArt and FillProductionType fill. Selecting a tab at one
 * level filters the binding source on EL_ART1 to EL_ART5 and reloads the next level's tabs from
 * the database.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using System.Text;
using MelbeMex.DataSet1TableAdapters;

namespace MelbeMex
{
    public partial class FormElementsEditor : Form

    {
        /// <summary>
        /// Writes all pending grid edits to the database, then disables the save button so it
        /// signals that nothing is left unsaved.
        /// </summary>
        private void SaveData()
        {
            try
            {
                // Validate commits the value of the control that has focus, so a cell still being
                // typed into reaches its binding before EndEdit runs.
                Validate();
                // EndEdit on each binding source pushes its pending row edit into dataSet1;
                // without this the adapters would not see the current row's changes.
                eLEMENTSBindingSource.EndEdit();
                eLEMEXTRAMATBindingSource.EndEdit();
                eLEMCNCBindingSource.EndEdit();
                // The adapters write in this order, ELEMENTS first and then ELEMCNC and
                // ELEMEXTRAMAT, so any database rule that depends on the order of writes follows
                // it.
                eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);
                eLEMCNCTableAdapter.Update(dataSet1.ELEMCNC);
                eLEMEXTRAMATTableAdapter.Update(dataSet1.ELEMEXTRAMAT);
                // This line is only reached when all three updates succeed; on an exception the
                // button stays enabled so the user can try saving again.
                eLEMENTSBindingNavigatorSaveItem.Enabled = false;
            }
            catch (SystemException ex)
            {
                // Only SystemException is caught, which covers database and data errors, and the
                // user sees them in a message box instead of the form closing.
                MessageBoxes.ShowErrorException(ex);
            }
        }



        private void eLEMENTSBindingSource_PositionChanged(object sender, EventArgs e)
        {
        }

        //================================================================================
        private void dgvElementsEdit_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any cell closes an open pick list or memo box, so a pop-up never stays open
            // over a cell other than the one it was opened for.
            HideList();
        }

        //================================================================================
        public void HideList()
        {
            // Both fields stay null until the first pop-up of each kind is created, so each is
            // checked before it is hidden.
            if (listBox != null)
            {
                listBox.Hide();
            }

            if (textBox != null)
            {
                textBox.Hide();
            }
        }

        //================================================================================
        private void listBoxElements_Click(object sender, EventArgs e)
        {
            // Copies the ValueMember of the chosen item (the EA_ID or enum value) into the current
            // cell, returns focus to the grid and marks the form as having unsaved changes.
            if (dgvElementsEdit.CurrentCell != null)
            {
                dgvElementsEdit.CurrentCell.Value = listBox.SelectedValue;
                dgvElementsEdit.Focus();
                listBox.Hide();
                eLEMENTSBindingNavigatorSaveItem.Enabled = true;
            }
        }

        //================================================================================
        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Makes the list follow the mouse: the item under the pointer becomes selected, and
            // IndexFromPoint returns -1 below the last item, which clears the selection.
            ListBox lb = (ListBox)sender;
            lb.SelectedIndex = lb.IndexFromPoint(e.Location);
        }

        //================================================================================
        private DataTable LoadData(string elId)
        {
            // Builds the pick-list table for one classification level: Value holds EA_ID, Text
            // holds EA_DESC, ordered by EA_IDX.
            var dt = new DataTable();
            // A null or empty parent id (for example a DBNull cell turned into "") returns a table
            // with no columns and no rows, and the caller stops on zero rows.
            if (string.IsNullOrEmpty(elId))
            {
                return dt;
            }

            dt.Columns.Add(new DataColumn("Value", typeof (Int32)));
            dt.Columns.Add(new DataColumn("Text", typeof (string)));

            DataRow dr;
            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (
                    FbCommand com =
                        new FbCommand(
                            " SELECT EA_ID, EA_DESC " +
                            " FROM ELEMART " +
                            " WHERE EA_PAR_ID = @parId ORDER BY EA_IDX ", con))
                {
                    // The parent id is bound as a parameter, so the text of the grid cell never
                    // becomes part of the SQL.
                    com.Parameters.AddWithValue("@parId", elId);
                    using (FbDataReader dr1 = com.ExecuteReader())
                    {
                        while (dr1.Read())
                        {
                            dr = dt.NewRow();
                            // EA_ID is read through its text form and StrToInt before being stored
                            // in the Int32 Value column.
                            dr["Value"] = Convert.ToInt32(VelraLin.MtConvert.StrToInt(dr1["EA_ID"].ToString()));
                            dr["Text"] = dr1["EA_DESC"].ToString();
                            dt.Rows.Add(dr);
                        }
                        dr1.Close();
                    }
                }
                con.Close();
            }
            return dt;
        }

        //================================================================================
        private void dgvElementsEdit_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on the column header row (index -1) opens no list.
            if (e.RowIndex == -1)
            {
                return;
            }

            if (dgvElementsEdit.CurrentCell.ColumnIndex == -1)
            {
                return;
            }

            try
            {
                // Only the five classification columns and the production type column get a pick
                // list; clicks on any other column do nothing here.
                if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART1" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART2" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART3" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART4" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART5" ||
                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName ==
                    "EL_PRODUCTION_TYPE")
                {

                    DataTable dt = new DataTable();

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART1")
                    {
                        // The first level lists the top entries of ELEMART, the ones whose
                        // EA_PAR_ID is -1, as FillTabControl also does for the first tab row.
                        dt = LoadData("-1");
                    }

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART2")
                    {

                        // For levels two to five the parent id is taken from another cell of the
                        // clicked row, here dataGridViewTextBoxColumn6; when that cell is empty
                        // LoadData returns an empty table and no list is shown.
                        dt =
                            LoadData(
                                (dgvElementsEdit.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn6"].Value.ToString()));
                    }

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART3")
                    {

                        dt =
                            LoadData(
                                (dgvElementsEdit.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn7"].Value.ToString()));
                    }

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART4")
                    {

                        dt =
                            LoadData(
                                (dgvElementsEdit.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn8"].Value.ToString()));
                    }

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART5")
                    {

                        dt =
                            LoadData(
                                (dgvElementsEdit.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn9"].Value.ToString()));
                    }

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName ==
                        "EL_PRODUCTION_TYPE")
                    {
                        // Production types come from the ProductionTypes enum, not from the
                        // database.
                        dt = LoadProductionType();
                    }

                    // No choices means no pop-up; the earlier list, if any, stays as it was.
                    if (dt.Rows.Count == 0)
                    {
                        return;
                    }

                    // A new ListBox is made on every click, and the earlier one is only hidden.
                    if (listBox != null)
                    {
                        listBox.Hide();
                    }

                    listBox = new ListBox();
                    listBox.MouseMove += listBox_MouseMove;

                    if (dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART1" ||
                        dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART2" ||
                        dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART3" ||
                        dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART4" ||
                        dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName == "EL_ART5")
                    {
                        // Only the classification lists get the right-click handler. The lambda
                        // reads CurrentCell when the button is pressed, so the column name passed
                        // is that of the cell current at that moment.
                        listBox.MouseDown +=
                            (sender2, e2) =>
                                listBox_MouseDown(sender2, e2,
                                    dgvElementsEdit.Columns[dgvElementsEdit.CurrentCell.ColumnIndex].DataPropertyName);
                    }

                    listBox.Hide();
                    // The cell rectangle is in grid coordinates while the list's parent is the
                    // form, so the vertical position below adds a fixed DPI-scaled offset.
                    Rectangle r = dgvElementsEdit.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    listBox.Parent = this;
                    listBox.BringToFront();
                    // The list is made 23 DPI-scaled pixels wider than the cell.
                    listBox.Width = r.Width + Global.DpiRecalc(23);
                    listBox.Left = r.Left;
                    listBox.Click += (sender2, e2) => listBoxElements_Click(sender2, e2);
                    listBox.DataSource = dt;
                    listBox.ValueMember = "Value";
                    listBox.DisplayMember = "Text";

                    // Fifteen or more items get a fixed height of 210 scaled pixels and scroll.
                    // Fewer items get one spare row: 5 items with an ItemHeight of 13 give 13 * 6
                    // = 78.
                    if (listBox.Items.Count >= 15)
                    {
                        listBox.Height = Global.DpiRecalc(210);
                    }
                    else
                        if (listBox.Items.Count > 0)
                        {
                            listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
                        }
                        else
                        {
                            listBox.Height = listBox.ItemHeight*2;
                        }

                    // The list opens just under the clicked cell.
                    listBox.Top = Global.DpiRecalc(90) + r.Top + r.Height;

                    // The list is cut off at the bottom of the form. For example, a Top of 400 and
                    // a Height of 210 on a 500-high client area leave a Height of 100.
                    if (listBox.Top + listBox.Height > ClientSize.Height)
                    {
                        listBox.Height = ClientSize.Height - listBox.Top;
                    }

                    string cell = string.Empty;
                    // A DBNull cell gives "" here, so the list opens with no item preselected.
                    if (!string.IsNullOrEmpty(dgvElementsEdit.CurrentCell.Value.ToString()))
                    {
                        cell = dgvElementsEdit.CurrentCell.Value.ToString();
                    }

                    
                    if (listBox.Items.Count > 0 && !string.IsNullOrEmpty(cell))
                    {
                        // When the cell already holds an id, the matching item is selected so the
                        // list opens on the current choice.
                        listBox.SelectedValue = cell;
                    }
                    listBox.Show();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        //================================================================================
        private void listBox_MouseDown(object sender, MouseEventArgs e, string name)
        {
            // A right-click on a classification list opens FormMatElemArt for editing the ELEMART
            // entries. The element's current classification ids are passed along so that form
            // knows where the element sits.
            if (e.Button == MouseButtons.Right)
            {
                // Current is null when the binding source has no rows, for example when the tab
                // filter hides them all.
                DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
                if (dataRowView == null)
                {
                    return;
                }
                MaterialElementType materialElementType = new MaterialElementType();
                // Empty classification cells are skipped, so the matching ArtN property keeps its
                // default value.
                if (!string.IsNullOrEmpty(dataRowView["EL_ART1"].ToString()))
                {
                    materialElementType.Art1 = (VelraLin.MtConvert.StrToInt(dataRowView["EL_ART1"].ToString()));
                }

                if (!string.IsNullOrEmpty(dataRowView["EL_ART2"].ToString()))
                {
                    materialElementType.Art2 =
                        (VelraLin.MtConvert.StrToInt(dataRowView["EL_ART2"].ToString()));
                }
                if (!string.IsNullOrEmpty(dataRowView["EL_ART3"].ToString()))
                {
                    materialElementType.Art3 =
                        (VelraLin.MtConvert.StrToInt(dataRowView["EL_ART3"].ToString()));
                }

                if (!string.IsNullOrEmpty(dataRowView["EL_ART4"].ToString()))
                {
                    materialElementType.Art4 =
                        (VelraLin.MtConvert.StrToInt(dataRowView["EL_ART4"].ToString()));
                }

                if (!string.IsNullOrEmpty(dataRowView["EL_ART5"].ToString()))
                {
                    materialElementType.Art5 =
                        (VelraLin.MtConvert.StrToInt(dataRowView["EL_ART5"].ToString()));
                }

                // Keeps only the digits of the column name, so "EL_ART3" gives Sender = 3, which
                // tells the dialog which level the list was opened from.
                materialElementType.Sender = VelraLin.MtConvert.StrToInt(string.Join("", name.ToCharArray().Where(Char.IsDigit).ToArray()));

                using (FormMatElemArt formMatElemArt = new FormMatElemArt())
                {
                    // These properties tell the shared dialog which ELEMART columns and table to
                    // edit; TypeEleMat and the caption set how it presents itself.
                    formMatElemArt.ID = "Ea_ID";
                    formMatElemArt.PAR_ID = "Ea_PAR_ID";
                    formMatElemArt.DESC = "Ea_DESC";
                    formMatElemArt.IDX = "EA_IDX";
                    formMatElemArt.Table = "ELEMART";
                    formMatElemArt.CaptionForm = LanguageSupport.LangSupp.Data.LoadString("MaterialsMenu.ElementsArt", "Vrste elementov");
                    formMatElemArt.TypeEleMat = TypeEleMat.Materials;
                    formMatElemArt.MaterialElementType = materialElementType;
                    // ShowDialog blocks until the dialog closes, and the using block then disposes
                    // it.
                    formMatElemArt.ShowDialog();
                }
            }
        }

        //================================================================================
        private void btnSaveMemo_Click(object sender, EventArgs e)
        {
            // Saves the memo editor's text into the current element as UTF-8 bytes; "Ab" becomes 2
            // bytes and a character such as "č" takes 2 bytes on its own.
            DataRowView dataRowView = (DataRowView)eLEMENTSBindingSource.Current;
            if (dataRowView == null) return;
            dataRowView["EL_MEMO"] = Encoding.UTF8.GetBytes(textBox.Text);
            eLEMENTSBindingNavigatorSaveItem.Enabled = true;
            textBox.Hide();
            // EndEdit on the grid and EndCurrentEdit on its CurrencyManager commit the change into
            // the DataTable row so the next SaveData writes it.
            dgvElementsEdit.EndEdit();
            var currencyManager1 =
                dgvElementsEdit.BindingContext[dgvElementsEdit.DataSource, dgvElementsEdit.DataMember] as
                    CurrencyManager;
            currencyManager1.EndCurrentEdit();
        }

        //================================================================================
        private void btnCancelMemo_Click(object sender, EventArgs e)
        {
            textBox.Hide();
        }

        //================================================================================
        private void dgvElementsEdit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click runs the same lookup that F9 starts from the keyboard, but passes the
            // cell arguments.
            LookUpElements(e);
        }

        //================================================================================
        private void dgvElementsEdit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The row header column has index -1 and has no column to look up.
            if (e.ColumnIndex == -1)
            {
                return;
            }

            if (dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_ART1" ||
                dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_ART2" ||
                dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_ART3" ||
                dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_ART4" ||
                dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_ART5")
            {
                // Classification cells store EA_ID numbers and are shown as their EA_DESC text
                // from ElemArt, which FillMatArt loads.
                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                {
                    // An id of 0 means no classification and shows as an empty cell.
                    if (e.Value.ToString() != "0")
                    {
                        try
                        {
                            // If the value is not a boxed int or the id is missing from ElemArt,
                            // the exception is swallowed and the cell shows empty instead of an
                            // error.
                            e.Value = ElemArt[(int) e.Value];
                        }
                        catch
                        {
                            e.Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Value = DBNull.Value;
                    }
                }
            }
            else
                if (dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_PRODUCTION_TYPE")
                {
                    if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        // -1 means no production type and shows as empty; other values are looked
                        // up as Int16 in ProductionType, which FillProductionType fills.
                        if (e.Value.ToString() != "-1")
                        {
                            try
                            {
                                e.Value = ProductionType[Convert.ToInt16(e.Value)];
                            }
                            catch
                            {
                                e.Value = DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Value = DBNull.Value;
                        }
                    }
                }
                else
                    if (dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_MEMO")
                    {
                        // The memo is stored as bytes and shown decoded as UTF-8 text.
                        // FormattingApplied = true stops the grid from formatting the byte array
                        // itself.
                        if (e.Value != null)
                        {
                            // A DBNull memo gives "" from ToString, so nothing is decoded and the
                            // cell stays empty.
                            if (!string.IsNullOrEmpty(e.Value.ToString()))
                            {
                                byte[] memoArray = (byte[]) e.Value;
                                e.Value = Encoding.UTF8.GetString(memoArray, 0, memoArray.Length);
                                e.FormattingApplied = true;
                            }
                            else
                            {
                                e.FormattingApplied = false;
                            }
                        }
                    }
                    else
                        if (dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_GROUP" ||
                            dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_LAYER" ||
                            dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_LIN_WID")
                        {
                            if (e.Value != null && e.Value != DBNull.Value)
                            {
                                // Convert.ToUInt64 throws on a negative value, and there is no
                                // catch in this handler.
                                ulong number = Convert.ToUInt64(e.Value);

                                // Values at or above 4026531840 are shown as ### instead of the
                                // number; for example 4294967295 shows ###, while 100 shows 100.
                                if (number >= 4026531840ul)
                                {
                                    e.Value = "###";
                                }
                            }
                        }
                        else
                            if (dgvElementsEdit.Columns[e.ColumnIndex].DataPropertyName == "EL_COLOUR")
                            {
                                // A stored colour of 0 is shown as ### instead of a swatch.
                                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) &&
                                    e.Value.ToString() == "0")
                                {
                                    e.Value = "###";
                                }
                                
                            }
        }

        //================================================================================
        private void dgvElementsEdit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        //================================================================================
        public void dgvElementsEdit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Paints the colour column, dataGridViewTextBoxColumn77, as a swatch of the stored
            // colour; the header column and header row are skipped.
            if (e.ColumnIndex == -1)
            {
                return;
            }

            if (dgvElementsEdit.Columns["dataGridViewTextBoxColumn77"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                if (e.Value != null)
                {
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        // The stored integer is passed to Color.FromArgb as one packed ARGB value,
                        // so its highest byte becomes alpha. Setting fore and back colour to the
                        // same value makes the number blend into its swatch.
                        if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                        {
                            e.CellStyle.BackColor = Color.FromArgb(VelraLin.MtConvert.StrToInt(e.Value.ToString()));
                            e.CellStyle.ForeColor = Color.FromArgb(VelraLin.MtConvert.StrToInt(e.Value.ToString()));
                        }
                        else
                        {
                            // "-" gets the control background, while "0" keeps the default style,
                            // and CellFormatting has already turned "0" into ###.
                            if (e.Value.ToString() != "0")
                            {
                                e.CellStyle.BackColor = SystemColors.Control;
                            }
                        }
                    }
                    else
                    {
                        // Empty values, which includes DBNull, get the plain control background.
                        e.CellStyle.BackColor = SystemColors.Control;
                    }
                }
            }
        }

        //================================================================================
        private void dgvElementsEdit_Scroll(object sender, ScrollEventArgs e)
        {
            // On scroll, the pop-ups are hidden because they are placed at fixed form coordinates
            // and would no longer line up with their cell.
            if (listBox != null)
            {
                listBox.Hide();
            }

            if (textBox != null)
            {
                textBox.Hide();
            }

            if (dgvElementsEdit.CurrentCell != null)
            {
                // Collapses the current row's expanded detail view: the row's height and divider
                // go back to the grid's default fields and detailTabControl is hidden.
                dgvElementsEdit.lstCurrentRows.Clear();
                dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex].Height = dgvElementsEdit.pRowDefaultHeight_22;
                dgvElementsEdit.Rows[dgvElementsEdit.CurrentCell.RowIndex].DividerHeight = dgvElementsEdit.rowDefaultDivider_0;
                dgvElementsEdit.detailTabControl.Visible = false;
            }
        }

        /// <summary>
        /// The grid reuses its text editing control, so the handler is removed before it is added,
        /// which keeps one subscription however many times editing starts.
        /// </summary>
        private void dgvElementsEdit_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvElementsEdit_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvElementsEdit_PreviewKeyDown);
            }
        }

        private void dgvElementsEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // F9 while typing in a cell opens the lookup with no cell arguments.
            if (e.KeyCode == Keys.F9)
            {
                LookUpElements(null);
            }

            // Any other key without Ctrl, including navigation keys, counts as an edit and enables
            // save. With Ctrl only Ctrl+V does, so Ctrl+C leaves the button as it is.
            if (e.KeyCode != Keys.F9 && !e.Control)
            {
                eLEMENTSBindingNavigatorSaveItem.Enabled = true;
            }
            else
            {
                if (e.Control && e.KeyCode == Keys.V)
                {
                    eLEMENTSBindingNavigatorSaveItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads every ELEMART row into ElemArt, keyed by EA_ID, for CellFormatting to look up. The
        /// (int) cast needs EA_ID to come back as a 32-bit integer.
        /// </summary>
        private void FillMatArt()
        {
            using (FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT EA_ID, EA_DESC FROM ELEMART", con))
                {
                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ElemArt.Add((int)reader["EA_ID"], (reader["EA_DESC"].ToString()));
                        }
                        reader.Close();
                    }
                }
                con.Close();
            }
        }

        /// <summary>
        /// Builds the production-type pick list with one row per ProductionTypes name: Value is the
        /// enum's integer and Text is its description from InputBoxListType.GetDescription.
        /// </summary>
        private DataTable LoadProductionType()
        {
            var dtProductionTypes = new DataTable();
            dtProductionTypes.Columns.Add(new DataColumn("Value", typeof(Int32)));
            dtProductionTypes.Columns.Add(new DataColumn("Text", typeof(string)));
            DataRow drProductionTypes;
            foreach (string pt in Enum.GetNames(typeof(ProductionTypes)))
            {
                drProductionTypes = dtProductionTypes.NewRow();
                drProductionTypes["Value"] = (int)Enum.Parse(typeof(ProductionTypes), pt);
                ProductionTypes pTypes = (ProductionTypes)drProductionTypes["Value"];
                drProductionTypes["Text"] = InputBoxListType.GetDescription(pTypes);
                dtProductionTypes.Rows.Add(drProductionTypes);
            }
            return dtProductionTypes;
        }

        /// <summary>
        /// Fills the ProductionType lookup used by CellFormatting with the same
        /// value-to-description pairs that LoadProductionType puts in its list.
        /// </summary>
        private void FillProductionType()
        {
            var dtProductionTypes = new DataTable();
            dtProductionTypes.Columns.Add(new DataColumn("Value", typeof(Int32)));
            dtProductionTypes.Columns.Add(new DataColumn("Text", typeof(string)));
            DataRow drProductionTypes;
            foreach (string pt in Enum.GetNames(typeof(ProductionTypes)))
            {
                drProductionTypes = dtProductionTypes.NewRow();
                drProductionTypes["Value"] = (int)Enum.Parse(typeof(ProductionTypes), pt);
                ProductionTypes pTypes = (ProductionTypes)drProductionTypes["Value"];
                drProductionTypes["Text"] = InputBoxListType.GetDescription(pTypes);
                ProductionType.Add((int)Enum.Parse(typeof(ProductionTypes), pt), drProductionTypes["Text"].ToString());
                dtProductionTypes.Rows.Add(drProductionTypes);
            }
        }

        /// <summary>
        /// Tabs with a numeric name (an EA_ID) filter the grid to elements with that EL_ART1. A
        /// non-numeric tab shows every element with a non-empty EL_KEY.
        /// </summary>
        private void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int elem;
                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    // ShowHideTabControl gets true in its second argument for a numeric tab. That
                    // argument is set back to false when no child tabs are found below.
                    this.ShowHideTabControl(null, true, false, false, false);
                    // The tab name is already known to parse as an integer, so the filter string
                    // stays valid, for example "EL_ART1 = 12".
                    this.eELEMENTSBindingSourceFilter = "EL_ART1 = " + e.TabPage.Name;
                }
                else
                {
                    this.ShowHideTabControl(null, false, false, false, false);
                    this.eELEMENTSBindingSourceFilter = "EL_KEY <> ''";
                }

                // Setting Filter re-filters the ELEMENTS view at once; the same string is kept in
                // eELEMENTSBindingSourceFilter.
                this.eLEMENTSBindingSource.Filter = this.eELEMENTSBindingSourceFilter;

                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    //remove old tabpage
                    for (int i = this.tabControlSecond.TabCount - 1; i >= 1; i--)
                    {
                        this.tabControlSecond.TabPages.RemoveAt(i);
                    }

                    bool read = false;
                    // Adds one tab for each child of the chosen entry and returns true if there
                    // was at least one.
                    read = AddTabPage(e, read, this.tabControlSecond);
                    if (!read)
                    {
                        this.ShowHideTabControl(null, false, false, false, false);
                    }
                }

                // Clears both text filters and puts focus back on the grid after every tab change.
                this.ClearTextAndFocusGrid();
              }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Second level: a numeric tab filters on EL_ART2. The kept non-numeric tab returns to the
        /// first level's filter, taken from tabControlFirst's selected tab.
        /// </summary>
        private void tabControlSecond_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int elem;
                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    this.ShowHideTabControl(null, null, true, false, false);
                    this.eELEMENTSBindingSourceFilter = "EL_ART2 = " + e.TabPage.Name;
                }
                else
                {
                    this.ShowHideTabControl(null, null, false, false, false);
                    this.eELEMENTSBindingSourceFilter = "EL_ART1 = " + this.tabControlFirst.SelectedTab.Name;
                }

                this.eLEMENTSBindingSource.Filter = this.eELEMENTSBindingSourceFilter;

                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    //remove old tabpage
                    for (int i = this.tabControlThird.TabCount - 1; i >= 1; i--)
                    {
                        this.tabControlThird.TabPages.RemoveAt(i);
                    }

                    bool read = false;
                    // The children of the chosen second-level entry become the tabs of
                    // tabControlThird.
                    read = AddTabPage(e, read, this.tabControlThird);
                    if (!read)
                    {
                        this.ShowHideTabControl(null, null, false, false, false);
                    }

                    
                }
                this.ClearTextAndFocusGrid();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Third level: the same pattern one step deeper, filtering on EL_ART3 or falling back to
        /// the second level's selected tab.
        /// </summary>
        private void tabControlThird_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int elem;
                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    this.ShowHideTabControl(null, null, null, true, false);
                    this.eELEMENTSBindingSourceFilter = "EL_ART3 = " + e.TabPage.Name;
                }
                else
                {
                    this.ShowHideTabControl(null, null, null, false, false);
                    this.eELEMENTSBindingSourceFilter = "EL_ART2 = " + this.tabControlSecond.SelectedTab.Name;
                }

                this.eLEMENTSBindingSource.Filter = this.eELEMENTSBindingSourceFilter;

                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    //remove old tabpage
                    for (int i = this.tabControlFour.TabCount - 1; i >= 1; i--)
                    {
                        this.tabControlFour.TabPages.RemoveAt(i);
                    }

                    bool read = false;
                    read = AddTabPage(e, read, this.tabControlFour);
                    if (!read)
                    {
                        this.ShowHideTabControl(null, null, null, false, false);
                    }
                }
                this.ClearTextAndFocusGrid();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Fourth level: filters on EL_ART4 or falls back to EL_ART3 from tabControlThird, and
        /// refills tabControlFive.
        /// </summary>
        private void tabControlFour_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int elem;
                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    this.ShowHideTabControl(null, null, null, null, true);
                    this.eELEMENTSBindingSourceFilter = "EL_ART4 = " + e.TabPage.Name;
                }
                else
                {
                    this.ShowHideTabControl(null, null, null, null, false);
                    this.eELEMENTSBindingSourceFilter = "EL_ART3 = " + this.tabControlThird.SelectedTab.Name;
                }

                this.eLEMENTSBindingSource.Filter = this.eELEMENTSBindingSourceFilter;

                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    //remove old tabpage
                    for (int i = this.tabControlFive.TabCount - 1; i >= 1; i--)
                    {
                        this.tabControlFive.TabPages.RemoveAt(i);
                    }

                    bool read = false;
                    read = AddTabPage(e, read, this.tabControlFive);
                    if (!read)
                    {
                        this.ShowHideTabControl(null, null, null, null, false);
                    }
                }
                this.ClearTextAndFocusGrid();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The last level has no deeper tabs, so it only sets the filter, on EL_ART5 or back to the
        /// fourth level's EL_ART4.
        /// </summary>
        private void tabControlFive_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int elem;
                if (int.TryParse(e.TabPage.Name, out elem))
                {
                    this.eELEMENTSBindingSourceFilter = "EL_ART5 = " + e.TabPage.Name;
                }
                else
                {
                    this.eELEMENTSBindingSourceFilter = "EL_ART4 = " + this.tabControlFour.SelectedTab.Name;
                }

                this.eLEMENTSBindingSource.Filter = this.eELEMENTSBindingSourceFilter;
                this.ClearTextAndFocusGrid();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void ClearTextAndFocusGrid()
        {
            this.txtFilterDesc.Text = string.Empty;
            this.txtFilterCode.Text = string.Empty;
            this.dgvElementsEdit.Focus();
        }

        /// <summary>
        /// Adds a tab to the given control for each row from GetIdTable and reports through its
        /// return value whether any row was read. The caller passes read as false, so the result is
        /// true only when at least one row came back.
        /// </summary>
        private bool AddTabPage(TabControlEventArgs e, bool read, TabControl tabControlSecond)
        {
            using (FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                using (FbDataReader dr = this.GetIdTable(e, con))
                {
                    string tabText = string.Empty;
                    while (dr.Read())
                    {
                        // Builds each child tab with the overload that takes the reader.
                        TabPage tabPage = this.AddTabPage(dr, ref tabText);
                        tabControlSecond.Controls.Add(tabPage);
                        tabText = string.Empty;
                        read = true;
                    }
                    dr.Close();
                }
                con.Close();
            }
            return read;
        }

        /// <summary>
        /// Builds the first tab row from the top-level ELEMART entries (EA_PAR_ID = -1) in EA_IDX
        /// order. Its tabs are added after whatever tabs tabControlFirst already holds.
        /// </summary>
        private void FillTabControl()
        {
            using (FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (FirebirdSql.Data.FirebirdClient.FbCommand com = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT EA_ID, EA_DESC FROM ELEMART WHERE EA_PAR_ID = -1 ORDER BY EA_IDX ASCENDING", con))
                {
                    using (FbDataReader dr = com.ExecuteReader())
                    {
                        string tabText = string.Empty;

                        int i = 0;
                        while (dr.Read())
                        {
                            TabPage tabPage = this.AddTabPageString(dr, ref tabText);
                            this.tabControlFirst.Controls.Add(tabPage);
                            tabText = string.Empty;
                            i++;
                        }
                        dr.Close();
                    }
                }
                con.Close();
            }
        }

        /// <summary>
        /// Makes one tab from an ELEMART row. Its Name holds EA_ID, which the Selected handlers
        /// parse, and TabName is passed back through the ref parameter.
        /// </summary>
        private TabPage AddTabPageString(FbDataReader dr, ref string TabName)
        {
            string newStr = dr["EA_DESC"].ToString();
            TabPage tp = new TabPage();
            // Tab captions are cut to their first six characters, with the full text in the
            // tooltip; for example "Drawers" shows as "Drawer" and "Door" stays "Door".
            if (newStr.Length >= 6)
            {
                TabName = newStr.Substring(0, 6);
            }
            else
            {
                TabName = newStr;
            }
            tp.ToolTipText = newStr;
            tp.Text = TabName;
            tp.Name = dr["EA_ID"].ToString();
            return tp;
        }

    }
}
