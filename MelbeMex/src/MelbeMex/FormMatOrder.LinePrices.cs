/*
 * Handles the material order lines grid (dgvMATORDERDET): it works out discounted line prices,
 * hands out the next line index, reacts to double-clicks and F9 on grid cells, and copies header
 * status and line prices from the Firebird database back into the in-memory data set dsMaterials.
 * Most handlers read the current line through mATORDERDETBindingSource or the grid's current cell.
 * They change the bound row, then either save it at once with SaveUpdateLine or only enable
 * btnSaveMatOrderDet for a later save. Each database read opens its own short-lived connection
 * from Global.DB.ConnectionString. RefreshHeaderStatus always goes on to RefreshLinePrice, which
 * in turn ends with FillAdditionData.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using VelraLin;
using static VelraLin.MtConvert;
using VelraLin.LanguageSupport;

namespace MelbeMex {
    public partial class FormMatOrder : Form {

        /// <summary>
        /// Recomputes the discounted price of the current grid row after the price or one of the
        /// four discount cells was edited, and writes the result through the ref parameter. It
        /// checks the column by DataPropertyName, not by index. For MOD_PRICE and MOD_DISC1 the
        /// non-empty check is made on the price cell. For MOD_DISC2 to MOD_DISC4 the check is made
        /// on the edited cell itself. If a guard fails, MOD_PRICE_DISC keeps whatever value the
        /// caller passed in.
        /// </summary>
        private void PriceLeave(DataGridViewCellEventArgs e, ref double MOD_PRICE_DISC) {
            try {
                // Every branch passes all five cells as strings. A null discount cell makes
                // ToString throw, and the catch below reports that as an error instead of
                // computing.
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_PRICE" && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value != null && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString() != "")
                    this.CalculateMdlPriceValue(ref MOD_PRICE_DISC, this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString());
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC1" && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value != null && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString() != "")
                    this.CalculateMdlPriceValue(ref MOD_PRICE_DISC, this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString());
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC2" && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value != null && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString() != "")
                    this.CalculateMdlPriceValue(ref MOD_PRICE_DISC, this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString());
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC3" && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value != null && this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString() != "")
                    this.CalculateMdlPriceValue(ref MOD_PRICE_DISC, this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString());
                // This is the same guard as the other branches, written in inverted form: the
                // method returns early unless the column is MOD_DISC4 and its cell holds a
                // non-empty value.
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName != "MOD_DISC4"
                    || this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value == null
                    || !(this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString() != ""))
                    return;
                this.CalculateMdlPriceValue(ref MOD_PRICE_DISC, this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value.ToString());
            } catch (SystemException ex) {
                // Any SystemException from the grid or from parsing is shown to the user and not
                // rethrown, so the caller always continues.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The four discounts are percentages applied one after another, not added together. For
        /// example, price 100 with discounts 10, 20, 0 and 0 gives 100 × 0.9 × 0.8 × 1 × 1 = 72,
        /// not 70. A discount of 100 gives 0, and one above 100 gives a negative price.
        /// </summary>
        private void CalculateMdlPriceValue(ref double MOD_PRICE_DISC, string MOD_PRICE, string MOD_DISC1, string MOD_DISC2, string MOD_DISC3, string MOD_DISC4) {
            try {
                // The whole product is evaluated before the assignment, so if any string fails to
                // parse, MOD_PRICE_DISC is left unchanged.
                MOD_PRICE_DISC = MtConvert.StrToFloatCC(MOD_PRICE) * (1.0 - MtConvert.StrToFloatCC(MOD_DISC1) / 100.0) * (1.0 - MtConvert.StrToFloatCC(MOD_DISC2) / 100.0) * (1.0 - MtConvert.StrToFloatCC(MOD_DISC3) / 100.0) * (1.0 - MtConvert.StrToFloatCC(MOD_DISC4) / 100.0);
            } catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Returns the index for a new line of the current order: one more than the larger of the
        /// highest MOD_IDX already saved in the database and the highest index shown in the grid.
        /// Taking both into account covers lines added in the grid but not saved yet. It returns 0
        /// when no order is current, and also after any error.
        /// </summary>
        public int GetLastMOD_IDX() {
            int result;
            try {
                DataRowView currentOrder = (DataRowView)this.mATORDERBindingSource.Current;
                if (currentOrder == null) {
                    result = 0;
                } else {
                    int savedMaxIdx = 0;
                    using (var fbConnection = new FbConnection(Global.DB.ConnectionString)) {
                        fbConnection.Open();
                        using (var fbCommand = new FbCommand(" SELECT MAX(MOD_IDX) as MOD_IDX  FROM MATORDERDET WHERE MOD_MO_KEY = @MO_KEY", fbConnection)) {
                            // The order key comes from the header binding source, so the query
                            // counts only lines of the order selected in the header.
                            fbCommand.Parameters.AddWithValue("@MO_KEY", currentOrder["MO_KEY"].ToString());
                            using (var dataReader = fbCommand.ExecuteReader()) {
                                // MAX returns NULL when the order has no saved lines; its ToString
                                // is empty, so savedMaxIdx stays 0 in that case.
                                if (dataReader.Read() && !string.IsNullOrEmpty(dataReader["MOD_IDX"].ToString()))
                                    savedMaxIdx = StrToInt(dataReader["MOD_IDX"].ToString());
                                dataReader.Close();
                            }
                        }
                    }
                    // Scans every grid row, including the new-row placeholder and unsaved lines. A
                    // row counts only if its price cell is not null and its index cell is not
                    // empty.
                    int gridMaxIdx = 0;
                    foreach (DataGridViewRow dataGridViewRow in this.dgvMATORDERDET.Rows) {
                        // Convert.ToInt16 limits grid indexes to 32767. A larger value throws
                        // OverflowException, which the catch turns into a result of 0.
                        if (dataGridViewRow.Cells["mODPRICEDataGridViewTextBoxColumn"].Value != null && dataGridViewRow.Cells["mODIDXDataGridViewTextBoxColumn"].Value.ToString() != "" && gridMaxIdx < Convert.ToInt16(dataGridViewRow.Cells["mODIDXDataGridViewTextBoxColumn"].Value.ToString()))
                            gridMaxIdx = Convert.ToInt16(dataGridViewRow.Cells["mODIDXDataGridViewTextBoxColumn"].Value.ToString());
                    }
                    // For example, saved max 5 and grid max 7 give 8. Equal maxima of 7 also give
                    // 8, and no lines at all give 1.
                    result = savedMaxIdx < gridMaxIdx ? gridMaxIdx + 1 : savedMaxIdx + 1;
                }
            } catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The handler leaves the event arguments as they are, so a formatting or parsing error in
        /// the lines grid is not rethrown from here.
        /// </summary>
        private void dgvMATORDERDET_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }

        /// <summary>
        /// Double-clicking a data cell in the supplier grid applies the selected supplier row
        /// through UseData. Header clicks report index -1 and are ignored.
        /// </summary>
        private void dgvMATSUPP_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;
            // This works only while btnUse is enabled, so the double-click is never more than a
            // shortcut for that button.
            if (this.btnUse.Enabled) {
                try {
                    DataRowView dataRowView = (DataRowView)this.mATSUPPBindingSource.Current;
                    if (dataRowView == null)
                        return;
                    // Only these four columns trigger UseData; double-clicks on any other supplier
                    // column do nothing.
                    if (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_SUPP_KEY"
                        || this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_DISC"
                        || this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_DATE"
                        || this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "SUPP_NAME1") {
                        this.UseData();
                    }
                } catch (SystemException ex) {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// F9 opens the lookup for the order number, supplier or material column of the current
        /// row. Any other key, including navigation keys, only enables the save button.
        /// </summary>
        private void dgvMATORDERDET_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            try {
                if (e.KeyCode == Keys.F9) {
                    // The current cell is set to its own address, editing starts with the text
                    // selected, and the cell is marked dirty. This way the grid treats the row as
                    // being edited before the lookup writes into it.
                    this.dgvMATORDERDET.CurrentCell = this.dgvMATORDERDET[this.dgvMATORDERDET.CurrentCellAddress.X, this.dgvMATORDERDET.CurrentCellAddress.Y];
                    this.dgvMATORDERDET.BeginEdit(true);
                    this.dgvMATORDERDET.NotifyCurrentCellDirty(true);
                    DataGridViewRow currentRow = this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex];
                    if (this.dgvMATORDERDET.Columns[this.dgvMATORDERDET.CurrentCellAddress.X].DataPropertyName == "MOD_ORDER_NR")
                        this.LookUpMOD_ORDER_NR(currentRow);
                    else if (this.dgvMATORDERDET.Columns[this.dgvMATORDERDET.CurrentCellAddress.X].DataPropertyName == "MOD_SUPP")
                        this.LookUpMOD_SUPP(currentRow);
                    else if (this.dgvMATORDERDET.Columns[this.dgvMATORDERDET.CurrentCellAddress.X].DataPropertyName == "MOD_MAT")
                        this.LookUpMOD_MAT(currentRow);
                } else {
                    this.btnSaveMatOrderDet.Enabled = true;
                }
            } catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Dispatches a double-click on the lines grid by the clicked column's DataPropertyName.
        /// Depending on the column, it opens a lookup, reservation view, status correction, stock
        /// card or format recalculation, or it fills a remark or sets status 5 and saves. Nothing
        /// happens when there is no current line or when a row header is clicked.
        /// </summary>
        private void dgvMATORDERDET_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            try {
                DataRowView currentLine = (DataRowView)this.mATORDERDETBindingSource.Current;
                if (currentLine == null)
                    return;
                if (e.ColumnIndex == -1)
                    return;
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_ORDER_NR"
                    || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_SUPP"
                    || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_MAT") {
                    // Lines with MOD_STATUS 2 cannot use the order number, supplier or material
                    // lookups; for other columns status 2 does not block anything.
                    if (StrToInt(currentLine["MOD_STATUS"].ToString()) == 2)
                        return;
                }
                // The row is taken before CurrentCell moves to the clicked cell, so the lookups
                // below get the row that was current when the click arrived.
                DataGridViewRow previousRow = this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex];
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_ORDER_NR"
                    || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_SUPP"
                    || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_MAT") {
                    if (e.RowIndex > -1) {
                        this.dgvMATORDERDET.CurrentCell = this.dgvMATORDERDET[e.ColumnIndex, e.RowIndex];
                        this.dgvMATORDERDET.BeginEdit(true);
                        this.dgvMATORDERDET.NotifyCurrentCellDirty(true);
                    }
                }
                // e.RowIndex is -1 for a column header click, so sorting clicks on this column do
                // not open the reservation view.
                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "QTY_RESERVED" && e.RowIndex > -1)
                    this.ShowReservation();

                if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_ORDER_NR") {
                    this.LookUpMOD_ORDER_NR(previousRow);
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_SUPP") {
                    this.LookUpMOD_SUPP(previousRow);
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_MAT") {
                    this.LookUpMOD_MAT(previousRow);
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_STATUS") {
                    // Changing the status is protected by a password prompt. The prompt and
                    // message texts come from LangSupp, with the given strings as defaults.
                    DataRowView statusLine = (DataRowView)this.mATORDERDETBindingSource.Current;
                    if (statusLine == null)
                        return;
                    string inputPassword = string.Empty;
                    DialogResult dialogResult = InputBoxPassword.Show(this, LangSupp.Data.LoadString("Msg.Password", "Geslo"), LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"), ref inputPassword, false);
                    if (dialogResult != DialogResult.OK)
                        return;
                    // The entered text is lowercased before it is compared, so it must match the
                    // expected value in lowercase.
                    inputPassword = inputPassword.ToLower();
                    if (inputPassword != "<password>") {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.WrongPassword", "Vnešeno geslo je napačno!"));
                        return;
                    }
                    // The correction dialog receives the line's current status and returns the new
                    // one in MOD_STATUS. Cancelling leaves the line unchanged.
                    FormCorrectMatOrder formCorrectMatOrder = new FormCorrectMatOrder(StrToInt(statusLine["MOD_STATUS"].ToString()));
                    if (formCorrectMatOrder.ShowDialog() != DialogResult.OK)
                        return;
                    try {
                        // The first visible row is read before SaveUpdateLine and set again
                        // afterwards, so the grid shows the same top row after the save.
                        int firstDisplayedScrollingRowIndex = this.dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                        int? modStatus = formCorrectMatOrder.MOD_STATUS;
                        currentLine = (DataRowView)this.mATORDERDETBindingSource.Current;
                        currentLine["MOD_STATUS"] = modStatus;
                        // Resetting the status to 0 also clears the batch number. A null result
                        // from the dialog does not equal 0, so it keeps the batch number.
                        if (modStatus == 0)
                            currentLine["MOD_BATCH_NR"] = DBNull.Value;
                        this.SaveUpdateLine(currentLine);
                        this.dgvMATORDERDET.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                    } catch (SystemException ex) {
                        MessageBoxes.ShowErrorException(ex);
                    }
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MAT_DESC"
                           || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "AVAILABLE"
                           || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_ORDER") {
                    currentLine = (DataRowView)this.mATORDERDETBindingSource.Current;
                    if (currentLine == null)
                        return;
                    // Double-clicking description, availability or ordered quantity sets status 5
                    // and saves at once, without the password prompt that a direct status change
                    // needs.
                    currentLine["MOD_STATUS"] = 5;
                    int firstDisplayedScrollingRowIndex = this.dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                    this.SaveUpdateLine(currentLine);
                    this.dgvMATORDERDET.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY") {
                    // Opens the stock card for the row's material key and description. The using
                    // block disposes the dialog when it closes.
                    using (FormMatStockCard formMatStockCard = new FormMatStockCard(this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString(), this.dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Value.ToString(), null)) {
                        formMatStockCard.ShowDialog();
                    }
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_REMARK") {
                    currentLine = (DataRowView)this.mATORDERDETBindingSource.Current;
                    if (currentLine == null)
                        return;
                    // The remark is filled only when it is empty and the line has status 0. The
                    // text is STOCK, then " 0 ", then the row's unit. It is written to both the
                    // bound row and the cell.
                    if (string.IsNullOrEmpty(currentLine["MOD_REMARK"].ToString()) && StrToInt(currentLine["MOD_STATUS"].ToString()) == 0) {
                        currentLine["MOD_REMARK"] = this.STOCK + " 0 " + this.dgvMATORDERDET.Rows[e.RowIndex].Cells["mDLMATOUNDataGridViewTextBoxColumn"].Value.ToString();
                        this.dgvMATORDERDET.Rows[e.RowIndex].Cells["mODREMARKDataGridViewTextBoxColumn"].Value = this.STOCK + " 0 " + this.dgvMATORDERDET.Rows[e.RowIndex].Cells["mDLMATOUNDataGridViewTextBoxColumn"].Value.ToString();
                        // EndEdit followed by EndCurrentEdit commits the change to the bound data.
                        // Nothing is written to the database here; the enabled save button does
                        // that later.
                        this.dgvMATORDERDET.EndEdit();
                        var currencyManager = (CurrencyManager)this.dgvMATORDERDET.BindingContext[this.dgvMATORDERDET.DataSource, this.dgvMATORDERDET.DataMember];
                        currencyManager.EndCurrentEdit();
                        this.btnSaveMatOrderDet.Enabled = true;
                    }
                } else if (this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_CALC"
                           || this.dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY") {
                    // Only lines ordered in M1, M2 or M3 are offered rounding up to whole formats.
                    // The format sizes are divided by 1000 per dimension to match the quantity's
                    // unit.
                    if (currentLine["MS_O_UN"].ToString() == "M1" || currentLine["MS_O_UN"].ToString() == "M2" || currentLine["MS_O_UN"].ToString() == "M3") {
                        if (MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.CalculateFormatMaterial", "Želite preračun v količino celega formata materiala?"), false) == DialogResult.Yes) {
                            double formatLength = 0.0;
                            double formatWidth = 0.0;
                            double formatThickness = 0.0;
                            // The format length, width and thickness come from the MATSUPP row for
                            // this material and supplier. If no row exists, all stay 0 and the
                            // guards below skip the rounding. The edit is still committed and save
                            // is still enabled.
                            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString)) {
                                fbConnection.Open();
                                using (FbCommand fbCommand = new FbCommand(" SELECT MS_F_LEN, MS_F_WID, MS_F_THK  FROM MATSUPP WHERE MS_MAT_KEY = @MS_MAT_KEY AND MS_SUPP_KEY = @MS_SUPP_KEY", fbConnection)) {
                                    fbCommand.Parameters.AddWithValue("@MS_MAT_KEY", currentLine["MOD_MAT"].ToString());
                                    fbCommand.Parameters.AddWithValue("@MS_SUPP_KEY", currentLine["MOD_SUPP"].ToString());
                                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader()) {
                                        if (fbDataReader.Read()) {
                                            formatLength = StrToFloatCC(fbDataReader["MS_F_LEN"].ToString());
                                            formatWidth = StrToFloatCC(fbDataReader["MS_F_WID"].ToString());
                                            formatThickness = StrToFloatCC(fbDataReader["MS_F_THK"].ToString());
                                        }
                                        fbDataReader.Close();
                                    }
                                }
                                fbConnection.Dispose();
                            }
                            // For example, a length of 2500 and a quantity of 7 give 7 × 1000 /
                            // 2500 = 2.8 pieces. That is rounded up to 3, which stores 3 × 2.5 =
                            // 7.5.
                            if (currentLine["MS_O_UN"].ToString() == "M1" && formatLength > 0.0) {
                                double pieces = StrToFloatCC(currentLine["MOD_QTY_CALC"].ToString()) / formatLength * 1000.0;
                                currentLine["MOD_QTY_CALC"] = Math.Ceiling(pieces) * (formatLength / 1000.0);
                            }
                            // For example, 2000 × 1000 gives a format area of 2. A quantity of 5
                            // is 2.5 formats, rounded up to 3, which stores 6.
                            if (currentLine["MS_O_UN"].ToString() == "M2" && formatLength > 0.0 && formatWidth > 0.0) {
                                double pieces = StrToFloatCC(currentLine["MOD_QTY_CALC"].ToString()) / (formatLength * formatWidth / 1000000.0);
                                currentLine["MOD_QTY_CALC"] = Math.Ceiling(pieces) * (formatLength * formatWidth / 1000000.0);
                            }
                            // The volume divides by 10^9 because three dimensions are multiplied.
                            // An exact multiple of the format volume stays unchanged, apart from
                            // floating-point rounding.
                            if (currentLine["MS_O_UN"].ToString() == "M3" && formatLength > 0.0 && formatWidth > 0.0 && formatThickness > 0.0) {
                                double pieces = StrToFloatCC(currentLine["MOD_QTY_CALC"].ToString()) / (formatLength * formatWidth * formatThickness / 1000000000.0);
                                currentLine["MOD_QTY_CALC"] = Math.Ceiling(pieces) * (formatLength * formatWidth * formatThickness / 1000000000.0);
                            }
                            // The same two-step commit as for the remark is used here; the
                            // database is updated only by a later save.
                            this.dgvMATORDERDET.EndEdit();
                            CurrencyManager currencyManager = (CurrencyManager)this.dgvMATORDERDET.BindingContext[this.dgvMATORDERDET.DataSource, this.dgvMATORDERDET.DataMember];
                            currencyManager.EndCurrentEdit();
                            this.btnSaveMatOrderDet.Enabled = true;
                        }
                    }
                }
            } catch (SystemException ex) {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Copies MO_STATUS of the line's order from the database into the matching MATORDER rows
        /// of dsMaterials, then refreshes the line prices. There is no catch here, so database
        /// errors reach the caller.
        /// </summary>
        private void RefreshHeaderStatus(DataRowView currentLine) {
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString)) {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand("SELECT MO_STATUS FROM MATORDER WHERE MO_KEY = @MO_KEY", fbConnection)) {
                    fbCommand.Parameters.AddWithValue("@MO_KEY", currentLine["MOD_MO_KEY"].ToString());
                    using (FbDataReader dataReader = fbCommand.ExecuteReader()) {
                        if (dataReader.Read()) {
                            // The in-memory filter is built as text with the quoted key. If the
                            // database has no such order, nothing in the data set changes.
                            foreach (DataRow dataRow in this.dsMaterials.MATORDER.Select("MO_KEY = " + currentLine["MOD_MO_KEY"].ToString().Quoted()))
                                dataRow["MO_STATUS"] = StrToInt(dataReader["MO_STATUS"].ToString());
                        }
                        dataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            // RefreshLinePrice is called even when the status read found no row.
            this.RefreshLinePrice(currentLine);
        }

        /// <summary>
        /// For every line of the order stored in the database, copies MOD_PRICE_DISC into the data
        /// set rows that have the same order key and MOD_ID. Lines that exist only in memory keep
        /// their values. It then calls FillAdditionData.
        /// </summary>
        private void RefreshLinePrice(DataRowView currentLine) {
            using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString)) {
                fbConnection.Open();
                using (FbCommand fbCommand = new FbCommand("SELECT MOD_PRICE_DISC, MOD_ID FROM MATORDERDET WHERE MOD_MO_KEY = @MOD_MO_KEY", fbConnection)) {
                    fbCommand.Parameters.AddWithValue("@MOD_MO_KEY", currentLine["MOD_MO_KEY"].ToString());
                    using (FbDataReader dataReader = fbCommand.ExecuteReader()) {
                        // Each database line runs one Select on the data set table, so the work
                        // grows with the number of lines. Setting a value on an unchanged DataRow
                        // marks it Modified.
                        while (dataReader.Read()) {
                            foreach (DataRow dataRow in this.dsMaterials.MATORDERDET.Select(string.Concat("MOD_MO_KEY = ", currentLine["MOD_MO_KEY"].ToString().Quoted(), " AND MOD_ID = ", StrToInt(dataReader["MOD_ID"].ToString()))))
                                dataRow["MOD_PRICE_DISC"] = StrToFloatCC(dataReader["MOD_PRICE_DISC"].ToString());
                        }
                        dataReader.Close();
                    }
                }
                fbConnection.Dispose();
            }
            this.FillAdditionData();
        }
    }
}
