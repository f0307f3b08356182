/*
 * Manages the material-line grid of the debiting form. It deletes and renumbers lines, formats
 * discount, price and quantity cells for display, and colours each row by comparing three quantity
 * columns. Double-clicking a cell, or pressing F9 while editing one, opens a lookup or a detail
 * form depending on the column's DataPropertyName. Save and OK save the document and its lines,
 * and Cancel discards the pending line edit; both are skipped while ShowFromFormResQty is set.
 * Before keys are read or the data is passed on, every edit is first committed to the grid and
 * then to the bound list through the CurrencyManager. The btnSaveMatDoc2 enabled flag is shared by
 * these handlers: keystrokes and a successful order lookup set it, and a deletion clears it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormDebiting
    {
        /// <summary>
        /// Deletes the current line after the user confirms, renumbers the remaining lines, commits
        /// the edits and reloads the grid. It then puts the current cell and the scroll position
        /// back where they were. It is called from the grid's KeyDown handler when Delete is
        /// pressed.
        /// </summary>
        private void DeleteMatLine()
        {
            try
            {
                // With no current cell there is nothing to delete, so the method leaves everything
                // as it is.
                if (dgvMATERIALDOCLINE2.CurrentCell == null) return;
                // Column, row and first visible row are saved before the grid is rebuilt, so the
                // cursor and scroll position can be restored after FillDgv2Line.
                var aCurrCol = dgvMATERIALDOCLINE2.CurrentCell.ColumnIndex;
                var aCurrRow = dgvMATERIALDOCLINE2.CurrentCell.RowIndex;
                var firstVisible = dgvMATERIALDOCLINE2.FirstDisplayedScrollingRowIndex;
                // The edit is committed in the grid and then in the bound list, so the key read
                // below and the row removal both work on committed values.
                dgvMATERIALDOCLINE2.CurrentRow.DataGridView.EndEdit();
                dgvMATERIALDOCLINE2.EndEdit();
                CurrencyManager cm = (CurrencyManager)dgvMATERIALDOCLINE2.BindingContext[dgvMATERIALDOCLINE2.DataSource, dgvMATERIALDOCLINE2.DataMember];
                cm.EndCurrentEdit();
                var matKey = string.Empty;
                if (dgvMATERIALDOCLINE2.CurrentCell != null)
                    matKey = dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                        .Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString();
                // With an empty key there is no prompt and no removal, but renumbering and reload
                // still run. Answering No returns before anything is renumbered or reloaded.
                if (matKey != string.Empty)
                {
                    // The localisation key is passed together with a default text, and the
                    // material key plus "?" is appended to form the question.
                    var question = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.DeleteMaterial", "Ali ste prepričani, da želite izbrisati material");
                    if (MessageBoxes.ShowDelete(question + " " + matKey + "?") == DialogResult.Yes)
                        dgvMATERIALDOCLINE2.Rows.RemoveAt(dgvMATERIALDOCLINE2.CurrentCell.RowIndex);
                    else return;
                }

                // The counter advances for every row, including rows with a null key, so each
                // index equals the row's 1-based grid position. For example, keys in rows 1, 2 and
                // 4 with row 3 null give indices 1, 2 and 4, and row 3 keeps its old index.
                var i = 1;
                foreach (DataGridViewRow dgvRow in dgvMATERIALDOCLINE2.Rows)
                {
                    if (dgvRow.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value != null)
                    {
                        dgvRow.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value = i;
                    }

                    i++;
                }

                // A second commit pushes the renumbered MDL_IDX values into the bound data before
                // dt is handed on.
                dgvMATERIALDOCLINE2.CurrentRow.DataGridView.EndEdit();
                dgvMATERIALDOCLINE2.EndEdit();
                CurrencyManager cm1 =
                    (CurrencyManager)dgvMATERIALDOCLINE2.BindingContext[dgvMATERIALDOCLINE2.DataSource,
                        dgvMATERIALDOCLINE2.DataMember];
                cm1.EndCurrentEdit();

                DeleteMATERIALDOCLINE2(dt);
                FillDgv2Line(true);
                // Restores the cell and scroll position captured before the reload.
                dgvMATERIALDOCLINE2.CurrentCell = dgvMATERIALDOCLINE2[aCurrCol, aCurrRow];
                dgvMATERIALDOCLINE2.FirstDisplayedScrollingRowIndex =
                    firstVisible; //first row visible
                // The save button stays disabled after a deletion. Any later keystroke other than
                // F9 in an editing cell enables it again through PreviewKeyDown.
                btnSaveMatDoc2.Enabled = false;
            }
            catch (SystemException ex)
            {
                // Exceptions derived from SystemException are shown in a message box instead of
                // propagating; other exception types are not caught here.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Cancel discards only the pending edit on bindingSourceMATERIALDOCLINE and leaves the
        /// form open, unlike OK. While ShowFromFormResQty is set it does nothing.
        /// </summary>
        private void btnCancel2_Click(object sender, EventArgs e)
        {
            if (!ShowFromFormResQty)
            {
                bindingSourceMATERIALDOCLINE.CancelEdit();
            }
        }

        /// <summary>
        /// OK saves the document and then its lines, in that order, unless ShowFromFormResQty is
        /// set. It closes the form in both cases.
        /// </summary>
        private void btnOK2_Click(object sender, EventArgs e)
        {
            if (!ShowFromFormResQty)
            {
                SaveMat();
                SaveMatLine();
            }
            Close();
        }

        /// <summary>
        /// Rewrites the displayed text of a cell according to its column's DataPropertyName.
        /// Discounts and value get two decimals, prices get two to four decimals, and quantities
        /// get up to three decimals. Empty or null values are left untouched.
        /// </summary>
        private void dgvMATERIALDOCLINE2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Column 0 is never reformatted.
                if (e.ColumnIndex > 0)
                {
                    if ((dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_VALUE")
                    )
                        if (e.Value != null && e.Value.ToString() != string.Empty)
                        {
                            // double.Parse uses the current culture, and a non-numeric value
                            // throws and ends in the catch below. "N2" groups thousands and keeps
                            // two decimals, so 1234.5 shows as 1,234.50 under an en-US culture.
                            var aValue = double.Parse(e.Value.ToString());
                            e.Value = aValue.ToString("N2");
                        }

                    if ((dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE_DISC") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE")
                    )
                        if (e.Value != null && e.Value.ToString() != string.Empty)
                        {
                            // The format "0,0.00##" forces at least two integer digits, so 5
                            // becomes "05.00" and 0.5 becomes "00.50". The next lines then drop
                            // one leading '0', giving "5.00" and "0.50", while 12.5 stays "12.50".
                            e.Value = VelraLin.MtConvert.StrToFloatCC(e.Value.ToString()).ToString("0,0.00##");
                            if (e.Value.ToString().Substring(0, 1) == "0")
                                e.Value = e.Value.ToString().Substring(1, e.Value.ToString().Length - 1);
                        }

                    if ((dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY") ||
                        (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY1")
                    )
                        if (e.Value != null && e.Value.ToString() != string.Empty)
                        {
                            // "0.###" keeps at most three decimals, drops trailing zeros and adds
                            // no grouping, so 2.5000 shows as 2.5, 3 as 3 and 1.23456 as 1.235.
                            var aValue = double.Parse(e.Value.ToString());
                            e.Value = aValue.ToString("0.###");
                        }

                    // MST_QTY may hold the text "N/A", which is left as it is. Other MST_QTY
                    // values are read with ConvertToDouble instead of double.Parse.
                    if ((dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY") &&
                        e.Value != null && e.Value.ToString() != string.Empty && e.Value.ToString() != "N/A"
                    )
                    {
                        var aValue = ConvertToDouble(e.Value.ToString());
                        e.Value = aValue.ToString("0.###");
                    }
                }
            }
            catch (SystemException ex)
            {
                // A value that fails to parse shows the exception text each time that cell is
                // formatted.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATERIALDOCLINE2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// The editing control is reused across cell edits, so the handler is detached before it is
        /// attached. Without the removal, each edit would add another subscription, and a single F9
        /// press would open the lookup several times.
        /// </summary>
        private void dgvMATERIALDOCLINE2_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl tb)
            {
                tb.PreviewKeyDown -= dgvMATERIALDOCLINE2_PreviewKeyDown;
                tb.PreviewKeyDown += dgvMATERIALDOCLINE2_PreviewKeyDown;
            }
        }

        private void dgvMATERIALDOCLINE2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // In the lookup columns F9 opens the matching lookup. Any other key, including
            // navigation keys, only enables the save button.
            if (e.KeyCode == Keys.F9)
            {
                // This compares DataPropertyName against the MDL_ORDER_NR and MDL_MAT_KEY
                // property names and opens this grid's lookups, as CellDoubleClick does.
                if (dgvMATERIALDOCLINE2.Columns[dgvMATERIALDOCLINE2.CurrentCellAddress.X].DataPropertyName ==
                    "MDL_ORDER_NR")
                    LookUpMDL_ORDER_NR2();
                else if (dgvMATERIALDOCLINE2.Columns[dgvMATERIALDOCLINE2.CurrentCellAddress.X].DataPropertyName ==
                    "MDL_MAT_KEY")
                    LookUpMDL_MAT_KEY2();
            }
            else
                btnSaveMatDoc2.Enabled = true;
        }

        /// <summary>
        /// DeleteMatLine catches its own SystemExceptions, so this catch only sees errors raised
        /// outside that method.
        /// </summary>
        private void dgvMATERIALDOCLINE2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                    DeleteMatLine();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A click that lands on no cell, header or scrollbar (hit type None) saves the document
        /// and then its lines, just as OK does but without closing the form.
        /// </summary>
        private void dgvMATERIALDOCLINE2_MouseClick(object sender, MouseEventArgs e)
        {
            var hitTest = dgvMATERIALDOCLINE2.HitTest(e.X, e.Y);
            if (hitTest.Type == DataGridViewHitTestType.None)
            {
                SaveMat();
                SaveMatLine();
            }
        }

        /// <summary>
        /// Colours a row by comparing MDL_QTY (qty1Q), MST_QTY (qty2Q) and MST_QTY1 (qty3Q), each
        /// defaulting to 0 when null and rounded to three decimals. The named cells are coloured
        /// one by one as well as the row, because a cell's own Style.BackColor overrides the row's
        /// DefaultCellStyle.
        /// </summary>
        private void dgvMATERIALDOCLINE2_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            double qty1Q = 0, qty2Q = 0, qty3Q = 0;
            try
            {
                // A row whose MDL_QTY cell is null gets the neutral look: a white row with the
                // listed cells in light grey.
                if (dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value == null)
                {
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Style.BackColor
                        = Color.LightGray;
                }
                else if (dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"]
                             .Value.ToString() != "" || (dgvMATERIALDOCLINE2.Rows[e.RowIndex]
                                                             .Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value
                                                             .ToString() != "0" &&
                                                         dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Value
                                                             .ToString() != "0"))
                {
                    // This branch is reached when the material key is non-empty, or when neither
                    // MDL_QTY nor MST_QTY1 is the text "0". A null material key here makes
                    // ToString throw, and the catch below shows the error.
                    if (dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value !=
                        null)
                    {
                        qty1Q = VelraLin.MtConvert.StrToFloatCC(dgvMATERIALDOCLINE2.Rows[e.RowIndex]
                            .Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString());
                        // Rounding to three places matches the "0.###" display, so 2.0004 and 2
                        // compare as equal.
                        qty1Q = Math.Round(qty1Q, 3);
                    }

                    if (dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value !=
                        null)
                    {
                        // MST_QTY is read with ConvertToDouble while the other two quantities use
                        // StrToFloatCC, matching the converter CellFormatting uses for the same
                        // column.
                        qty2Q = ConvertToDouble(dgvMATERIALDOCLINE2.Rows[e.RowIndex]
                            .Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value.ToString());
                        qty2Q = Math.Round(qty2Q, 3);
                    }

                    if (dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Value != null)
                    {
                        qty3Q = VelraLin.MtConvert.StrToFloatCC(dgvMATERIALDOCLINE2.Rows[e.RowIndex]
                            .Cells["MST_QTY1"].Value.ToString());
                        qty3Q = Math.Round(qty3Q, 3);
                    }

                    // Example: MDL_QTY 5, MST_QTY 3, MST_QTY1 2 gives red, because 5 > 3 and 2 <
                    // 5. With MST_QTY1 at 6 instead, the row turns green.
                    if (qty1Q > qty2Q)
                    {
                        if (qty3Q >= qty1Q)
                        {
                            // When qty3Q >= qty1Q but either value is 0, no colour is set. The row
                            // then keeps whatever colours earlier painting left, because cell
                            // styles persist.
                            if (qty3Q != 0 && qty1Q != 0)
                            {
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor =
                                    Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"]
                                    .Style.BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style
                                    .BackColor = Color.LimeGreen;
                                dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Style
                                    .BackColor = Color.LimeGreen;
                            }
                        }
                        else
                        {
                            // Red marks rows where MDL_QTY exceeds MST_QTY and MST_QTY1 is below
                            // MDL_QTY.
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"]
                                .Style.BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"]
                                .Style.BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style
                                .BackColor = Color.Red;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"]
                                .Style.BackColor = Color.Red;
                        }
                    }
                    else if (qty3Q >= qty1Q)
                    {
                        // This is reached when qty1Q <= qty2Q. For example, 5, 8, 5 turns green
                        // because qty3Q equals qty1Q and both are non-zero.
                        if (qty3Q != 0 && qty1Q != 0)
                        {
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Style
                                .BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Style
                                .BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Style
                                .BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"]
                                .Style.BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"]
                                .Style.BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"]
                                .Style.BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"].Style
                                .BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style
                                .BackColor = Color.LimeGreen;
                            dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Style
                                .BackColor = Color.LimeGreen;
                        }
                    }
                    else if (qty1Q <= qty2Q && qty1Q > qty3Q)
                    {
                        // This condition always holds here, because the earlier branches already
                        // removed qty1Q > qty2Q and qty3Q >= qty1Q. For example, 5, 8, 2 falls to
                        // the neutral grey look.
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Style
                            .BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Style
                            .BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Style
                            .BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"]
                            .Style.BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"].Style
                            .BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"]
                            .Style.BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"].Style
                            .BackColor = Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style.BackColor =
                            Color.LightGray;
                        dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Style
                            .BackColor = Color.LightGray;
                    }
                }
                else
                {
                    // This is the case of an empty material key where MDL_QTY or MST_QTY1 is the
                    // text "0"; the row gets the neutral grey look.
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["MST_QTY1"].Style.BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn24_MDL_DATE"].Style
                        .BackColor = Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn25"].Style.BackColor =
                        Color.LightGray;
                    dgvMATERIALDOCLINE2.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Style.BackColor
                        = Color.LightGray;
                }
            }
            catch (SystemException ex)
            {
                // Because RowPrePaint runs on every repaint, a failing row can show the error box
                // repeatedly.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Acts according to the double-clicked column: an order or material lookup, the stock card
        /// for MST_QTY, a jump to the related debiting document for MST_QTY1, or a row selection
        /// for MDL_IDX.
        /// </summary>
        private void dgvMATERIALDOCLINE2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A current header row is required, since its MD_DATE is passed to the stock card.
                // Without one, no double-click action runs.
                var drv = (DataRowView)bindingSourceMATERIALDOC.Current;
                if (drv == null) return;
                if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_ORDER_NR")
                    LookUpMDL_ORDER_NR2();
                else if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_MAT_KEY")
                {
                    // Choosing a different material resets all four discounts to 0.
                    var oldMatKey = Convert.ToString(dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                        .Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value);
                    // The lookup may or may not replace the key, so the old value is compared
                    // afterwards.
                    LookUpMDL_MAT_KEY2();
                    // Convert.ToString maps null to an empty string, so a null key that stays null
                    // counts as unchanged and the discounts are kept.
                    if (Convert.ToString(dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                            .Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value) != oldMatKey)
                    {
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                            .Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value = 0;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                            .Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value = 0;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                            .Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value = 0;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                            .Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value = 0;
                    }
                }
                else if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
                {
                    if (dgvMATERIALDOCLINE2.CurrentCell != null)
                    {
                        // The stock card gets the line's material key, its description and the
                        // header's document date. CalculateTotal runs after the dialog closes, and
                        // also when no cell is current.
                        var frm = new FormMatStockCard(dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                                .Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString(),
                            dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                                .Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Value.ToString(), drv["MD_DATE"]
                                .ToString());
                        frm.ShowDialog();
                    }

                    CalculateTotal();
                }
                else if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY1")
                {
                    if (dgvMATERIALDOCLINE2.CurrentCell != null)
                    {
                        // Opens the debiting view for this line's material and order number. On
                        // OK, the document named by frm.mdKey is located in the document grid.
                        var frm = new FormShowDebiting(
                            dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                                .Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString(),
                            dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                                .Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value.ToString());
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The filter is cleared so the sought document is among the listed
                            // rows. Setting Position to the grid row index relies on the grid rows
                            // following the binding source order.
                            mATERIALDOCBindingSource.Filter = null;
                            var i = 0;
                            foreach (DataGridViewRow dgvRow in dgvMATERIALDOC.Rows)
                            {
                                if (dgvRow.Cells["MD_KEY"].Value != null)
                                {
                                    if (dgvRow.Cells["MD_KEY"].Value.ToString() == frm.mdKey)
                                    {
                                        dgvMATERIALDOC.Rows[i].Selected = true;
                                        mATERIALDOCBindingSource.Position = i;
                                        break;
                                    }

                                    // Rows before the match are deselected and the loop stops at
                                    // the match, so the selection of later rows is left untouched.
                                    // Rows with a null MD_KEY are still counted in i.
                                    dgvMATERIALDOC.Rows[i].Selected = false;
                                }

                                i++;
                            }

                            // After switching to tab index 2, the additional data is refilled,
                            // execute buttons and line saving are disabled, and the line matching
                            // frm.mdl_mat_key is positioned.
                            tabControl1.SelectedIndex = 2;
                            FillAdditionData();
                            BtnExecuteDisable();
                            btnSaveLine.Enabled = false;
                            SetPosLine(frm.mdl_mat_key);
                        }
                    }
                }
                else if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_IDX")
                {
                    // Every row is selected and then the last one is deselected, so with a single
                    // row nothing remains selected.
                    dgvMATERIALDOCLINE2.SelectAll();
                    if (dgvMATERIALDOCLINE2.RowCount > 0)
                    {
                        var lastRow = dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.RowCount - 1];
                        lastRow.Selected = false;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Opens the order lookup for the current line and writes the chosen order number into it.
        /// It then commits the edit, enables saving and recalculates the totals. A cancelled lookup
        /// or an empty number changes nothing.
        /// </summary>
        private void LookUpMDL_ORDER_NR2()
        {
            try
            {
                // With no current cell this throws, and the catch below reports it.
                var dr = dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex];

                // The line's current order number, or an empty string if it is null, is stored in
                // CellValue2.Value2 before the lookup opens.
                CellValue2.Value2 = Convert.ToString(dr.Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value);

                using (var frm = new FormLookup(LookupTypes.LookupOrders))
                {
                    // Only orders that have an order number and an empty OR_DATE_END_OR are
                    // offered.
                    frm.Filter = "OR_ORDER_NR IS NOT NULL AND OR_DATE_END_OR IS NULL";
                    if (frm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(frm.OrOrderNr))
                    {
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex]
                                .Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value
                            = frm.OrOrderNr;

                        // The new value is committed to the grid and the bound list before
                        // CalculateTotal runs, so the totals see it.
                        dgvMATERIALDOCLINE2.CurrentRow.DataGridView.EndEdit();
                        dgvMATERIALDOCLINE2.EndEdit();
                        var c =
                            (CurrencyManager)dgvMATERIALDOCLINE2.BindingContext[dgvMATERIALDOCLINE2.DataSource,
                                dgvMATERIALDOCLINE2.DataMember];
                        c.EndCurrentEdit();
                        btnSaveMatDoc2.Enabled = true;
                        CalculateTotal();
                    }
                }
            }
            catch (SystemException ex)
            {
                // Errors from the lookup or the commit are shown in a message box, and the save
                // button keeps its previous state.
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
