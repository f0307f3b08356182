/*
 * Runs the material lines grid of the acceptance form. It lets the user pick a material through a
 * lookup dialog and recomputes a line's discounted price and value whenever the quantity, price or
 * one of four discounts is edited. It can also read or adjust the MATSTOCK row for a material. An
 * edit flows from dgvMATERIALDOCLINE_CellValueChanged to PriceLeave, which may write a changed
 * price or discount back to the supplier data through UpdateMatSupp and then calls
 * CalculateMdlPriceValue; the handler writes the results into the row and calls CalculateTotal.
 * All grid work uses the row of the current cell, and every method shows a SystemException in a
 * message box instead of passing it on.
 */
using System;
using System.Windows.Forms;
using VelraLin;

using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;

namespace MelbeMex
{
    public partial class FormAcceptance : Form
    {
        #region FormAcceptance
        /// <summary>
        /// Lets the user pick a material for the current line in a lookup dialog and copies the
        /// chosen key, description, unit and second key into that row. Nothing changes if the
        /// dialog is cancelled or returns an empty key.
        /// </summary>
        private void LookUpMaterials()
        {
            try
            { 
            int rowIndex = this.dgvMATERIALDOCLINE.CurrentCell.RowIndex;
            DataGridViewRow r = dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex];
            // Stores the row's material key from before the lookup in CellValue2.Value2 before the
            // dialog opens. Convert.ToString turns a null or DBNull cell into an empty string.
            CellValue2.Value2 = Convert.ToString(r.Cells["MDL_MAT_KEY"].Value);

            using (FormLookup flu = new FormLookup(LookupTypes.LookupMaterials))
            {
                // Set before ShowDialog, because the dialog runs modally once it is shown.
                flu.FilterLookUpMaterial = true;
                if (flu.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(flu.KeyValue))
                    {
                        // Edit mode is entered so the four cell writes below are taken as one edit
                        // of the current row.
                        dgvMATERIALDOCLINE.BeginEdit(true);
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value = flu.KeyValue;
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_DESC"].Value = flu.Description;
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_O_UN"].Value = flu.MatOUn;
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_KEY2"].Value = flu.KeyValue2;

                        // EndEdit commits the cell values in the grid. EndCurrentEdit on the
                        // CurrencyManager for the same DataSource and DataMember then pushes the
                        // row into the bound data source; without that step the bound row can keep
                        // its pending edit.
                        dgvMATERIALDOCLINE.CurrentRow.DataGridView.EndEdit();
                        CurrencyManager cmBacking = (CurrencyManager)dgvMATERIALDOCLINE.BindingContext[dgvMATERIALDOCLINE.DataSource, dgvMATERIALDOCLINE.DataMember];
                        cmBacking.EndCurrentEdit();
                        // TAB moves focus on to the next cell after the lookup; SendKeys queues
                        // the key for the active window.
                        SendKeys.Send("{TAB}");
                        // The save button is enabled only after a material was actually applied.
                        btnSaveLine.Enabled = true;
                    }
                }
            }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }

        /// <summary>
        /// Reads the stock value and quantity of one material from MATSTOCK into the two ref
        /// arguments. If no row matches, or the query fails before reading, the arguments keep the
        /// values the caller passed in. If parsing the quantity fails after the value was read,
        /// MST_VALUE has already changed.
        /// </summary>
        private void GetMstValue(string MST_MAT_KEY, ref double MST_VALUE, ref double MST_QTY)
        {
            try
            {
                using (FbConnection sqlCon = new FbConnection(Global.DB.ConnectionString))
                {
                    sqlCon.Open();
                    using (FbCommand cmd = new FbCommand(" SELECT MST_VALUE, MST_QTY "
                                                        + " FROM MATSTOCK "
                                                        + " WHERE MST_MAT_KEY = @MST_MAT_KEY", sqlCon))
                    {
                        // A null key is sent as an empty string, so the query then looks for a row
                        // with an empty key.
                        cmd.Parameters.AddWithValue("@MST_MAT_KEY", MST_MAT_KEY ?? string.Empty);
                        using (FbDataReader readerMATSTOCK = cmd.ExecuteReader())
                        {
                            // Only the first matching row is read, and both columns are turned
                            // into strings and parsed with MtConvert.StrToFloatCC.
                            if (readerMATSTOCK.Read())
                            {
                                MST_VALUE = MtConvert.StrToFloatCC(readerMATSTOCK["MST_VALUE"].ToString());
                                MST_QTY = MtConvert.StrToFloatCC(readerMATSTOCK["MST_QTY"].ToString());
                            }
                            readerMATSTOCK.Close();
                        }
                    }
                    //Close the connection
                    sqlCon.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Adds diffQty to the stored stock quantity of a material; for MD_STATUS 2 it also
        /// replaces the stored price with newPriceMat. The current quantity is read first, and the
        /// new total is written by a second statement on the same connection. Example: a stored 10
        /// with diffQty -3 gives an MST_QTY of 7, and a positive diffQty raises the stock.
        /// </summary>
        private void UpdateMstStock(string MST_MAT_KEY, double diffQty, double newPriceMat, int MD_STATUS)
        {
            try
            {
                using (FbConnection sqlCon = new FbConnection(Global.DB.ConnectionString))
                {
                    // Stays 0 when no MATSTOCK row exists; the UPDATE below then matches no row,
                    // so nothing is written.
                    double MST_QTY = 0;
                    sqlCon.Open();
                    using (FbCommand cmd = new FbCommand(" SELECT MST_QTY "
                                                        + " FROM MATSTOCK "
                                                        + " WHERE MST_MAT_KEY = @MST_MAT_KEY", sqlCon))
                    {
                        cmd.Parameters.AddWithValue("@MST_MAT_KEY", MST_MAT_KEY ?? string.Empty);
                        using (FbDataReader readerMATSTOCK = cmd.ExecuteReader())
                        {
                            if (readerMATSTOCK.Read())
                            {
                                MST_QTY = MtConvert.StrToFloatCC(readerMATSTOCK["MST_QTY"].ToString());
                            }
                            readerMATSTOCK.Close();
                        }
                    }
                    
                    string sql = string.Empty;
                    
                    {
                        CollectionParametersSql param = new CollectionParametersSql();
                        // Only status 1 and status 2 build an UPDATE; for any other value, sql and
                        // param both stay empty.
                        if (MD_STATUS == 1)
                        {
                            sql = " UPDATE MATSTOCK "
                                 + " SET MST_QTY = @MST_QTY "
                                + " WHERE"
                                + " MST_MAT_KEY = @MST_MAT_KEY";

                            // The sum is computed here in C# from the quantity read above, not
                            // inside the SQL statement.
                            param.Add(new ParametriSql("MST_QTY", (MST_QTY + diffQty)));
                            param.Add(new ParametriSql("MST_MAT_KEY", MST_MAT_KEY ?? string.Empty));
                        }
                        else if (MD_STATUS == 2)
                        {
                            sql = " UPDATE MATSTOCK "
                                + " SET MST_QTY = @MST_QTY, "
                                 + " MST_PRICE = @MST_PRICE " 
                                + " WHERE"
                                + " MST_MAT_KEY = @MST_MAT_KEY";

                            param.Add(new ParametriSql("MST_QTY", MST_QTY + diffQty));
                            param.Add(new ParametriSql("MST_PRICE", newPriceMat));
                            param.Add(new ParametriSql("MST_MAT_KEY", MST_MAT_KEY ?? string.Empty));
                        }
                        // Runs the statement on the connection that is already open, so the read
                        // above and this write share one connection.
                        SqlFunc.ExecuteCmdSqlWithConnect(sql, param, sqlCon);
                        //Close the connection
                        sqlCon.Dispose();
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Reacts to each committed cell change in the lines grid. It gives a new line an index,
        /// pulls supplier data when the supplier number changes, and recomputes the discounted
        /// price, line value and total when the quantity, price or a discount changes.
        /// </summary>
        private void dgvMATERIALDOCLINE_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler detaches itself because it writes MDL_IDX, MDL_PRICE_DISC, MDL_VALUE
                // and MDL_QTY of the same grid. Each of those writes would otherwise raise
                // CellValueChanged again and re-enter this method.
                dgvMATERIALDOCLINE.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellValueChanged);
                if (dgvMATERIALDOCLINE.CurrentCell != null)
                {
                    // An index is given only when MDL_IDX holds an empty string (a null value is
                    // skipped) and the row has a supplier number or material key that is not
                    // DBNull. Once MDL_IDX is filled, later edits of the row keep it.
                    if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value.ToString() == "")
                    {
                        if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value != DBNull.Value || dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value != DBNull.Value)
                        {
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value = GetLastMDL_IDX();
                        }
                    }
                    // Columns are matched by DataPropertyName, so these checks follow the bound
                    // field names, not the grid column names.
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_MAT_SUPP_NR")
                    {
                        // A null or empty supplier number is not looked up, and the row keeps its
                        // current data.
                        if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value.ToString() != "")
                            GetDataFromMatSupp(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value.ToString(), "", false);
                    }
                    // Both start at 0 and stay 0 when PriceLeave skips the calculation. For
                    // example, clearing the quantity cell writes 0 into MDL_PRICE_DISC and
                    // MDL_VALUE.
                    double MDL_PRICE_DISC = 0;
                    double MDL_VALUE = 0;
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY" ||
                       dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE" ||
                       dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1" ||
                       dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2" ||
                       dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3" ||
                       dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4")
                    {
                        PriceLeave(e, ref MDL_PRICE_DISC, ref MDL_VALUE);
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE_DISC"].Value = MDL_PRICE_DISC;
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_VALUE"].Value = MDL_VALUE;
                        
                        if(dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                            if(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString() != "")
                            {
                                double QTY = double.Parse(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString());
                                // Rewrites the quantity with at most three decimals, so 2.50000
                                // becomes "2.5" and 1.23456 becomes "1.235". Text that
                                // double.Parse cannot read throws FormatException, which the catch
                                // below shows.
                                dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value = QTY.ToString("0.###");
                            }

                        // The total is recomputed only after this row's price and value are
                        // written, so it includes this change.
                        CalculateTotal();
                    }

                }
                // Runs for any change, even when there is no current cell or the column needs no
                // recalculation.
                btnSaveLine.Enabled = true;
            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Re-attaching in finally keeps the handler wired after an exception. It pairs
                // with the single detach at the top; without that pairing the handler would be
                // attached twice and run twice per change.
                dgvMATERIALDOCLINE.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellValueChanged);
            }
        }

        /// <summary>
        /// Computes the discounted unit price and line value for the current row, given the column
        /// in e that changed. For the price column and each discount column, it first compares the
        /// entered value with the supplier's stored value for this material. When they differ it
        /// writes the new value through UpdateMatSupp, so an edit here also changes the supplier
        /// data.
        /// </summary>
        private void PriceLeave(System.Windows.Forms.DataGridViewCellEventArgs e, ref double MDL_PRICE_DISC, ref double MDL_VALUE)
        {
            try
            {
                // Filled by GetDataFromMatSupp for the current supplier and material; any of them
                // the call leaves untouched stays 0.
                double posebanRabat = 0;
                double rabat1 = 0;
                double rabat2 = 0;
                double rabat3 = 0;
                double rabat4 = 0;
                string MAT_KEY = string.Empty;

                        // A quantity change only recalculates and never writes back to the
                        // supplier data.
                        if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                        {
                            // Only the edited cell is checked for null or empty. A null in any of
                            // the other cells makes ToString throw a NullReferenceException, which
                            // the catch shows as an error, and the outputs then keep their earlier
                            // values.
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value != null && dgvMATERIALDOCLINE
.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString() != "")
                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                        }
                        else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value != null && dgvMATERIALDOCLINE
.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString() != "")
                            {
                                // The material key comes from the row and the supplier from
                                // textMD_SUPP with surrounding spaces trimmed, so both feed the
                                // supplier lookup and write-back.
                                MAT_KEY = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString();
                                GetDataFromMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, ref posebanRabat, ref rabat1, ref rabat2, ref rabat3, ref rabat4);

                                // An exact double comparison, so any difference after parsing
                                // triggers the write-back with TypePrice.Price; posebanRabat is
                                // the value compared against the entered price.
                                if (posebanRabat != MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()))
                                {
                                    UpdateMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE
.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()), TypePrice.Price);

                                }

                                // The recalculation reads all six price cells of the row, not just
                                // the edited one.
                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                            }
                        }
                        else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString() != "")
                            {
                                MAT_KEY = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString();
                                GetDataFromMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, ref posebanRabat, ref rabat1, ref rabat2, ref rabat3, ref rabat4);

                                // Same pattern as the price branch: rabat1 is compared with the
                                // entered first discount and written back with TypePrice.Discount1
                                // when they differ.
                                if (rabat1 != MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()))
                                {
                                    UpdateMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE
.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()), TypePrice.Discount1);

                                }

                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                            }
                        }
                        else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString() != "")
                            {
                                MAT_KEY = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString();
                                GetDataFromMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, ref posebanRabat, ref rabat1, ref rabat2, ref rabat3, ref rabat4);

                                // rabat2 is compared with the second discount and written back
                                // with TypePrice.Discount2 when they differ.
                                if (rabat2 != MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()))
                                {
                                    UpdateMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE
.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()), TypePrice.Discount2);

                                }
                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                            }
                        }
                        else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString() != "")
                            {
                                MAT_KEY = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString();
                                GetDataFromMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, ref posebanRabat, ref rabat1, ref rabat2, ref rabat3, ref rabat4);

                                // rabat3 is compared with the third discount and written back with
                                // TypePrice.Discount3 when they differ.
                                if (rabat3 != MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()))
                                {
                                    UpdateMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE
.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()), TypePrice.Discount3);

                                }
                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                            }
                        }
                        else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value != null && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString() != "")
                            {
                                MAT_KEY = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString();
                                GetDataFromMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, ref posebanRabat, ref rabat1, ref rabat2, ref rabat3, ref rabat4);

                                // rabat4 is compared with the fourth discount and written back
                                // with TypePrice.Discount4 when they differ.
                                if (rabat4 != MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString()))
                                {
                                    UpdateMatSupp(textMD_SUPP.Text.Trim(), MAT_KEY, MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE
.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString()), TypePrice.Discount4);

                                }
                                CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE, dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString(), dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                            }
                        }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Applies the four percentage discounts one after another rather than summing them, then
        /// multiplies by the quantity. Example: a price of 100 with discounts 10, 5, 0 and 0 gives
        /// 100 × 0.9 × 0.95 = 85.5, where a summed 15% would give 85; a quantity of 4 then gives a
        /// value of 342. A discount of 100 makes the price 0, and one above 100 makes it negative.
        /// </summary>
        private void CalculateMdlPriceValue(ref double MDL_PRICE_DISC, ref double MDL_VALE, string MDL_QTY, string MDL_PRICE, string MDL_DISC1, string MDL_DISC2, string MDL_DISC3, string MDL_DISC4)
        {
            try
            {
                MDL_PRICE_DISC = (MtConvert.StrToFloatCC(MDL_PRICE) * (1 - (MtConvert.StrToFloatCC(MDL_DISC1) / 100)) * (1 - (MtConvert.StrToFloatCC(MDL_DISC2) / 100)) * (1 - (MtConvert.StrToFloatCC(MDL_DISC3) / 100)) * (1 - (MtConvert.StrToFloatCC(MDL_DISC4) / 100)));
                // If parsing the quantity throws, MDL_PRICE_DISC is already set while MDL_VALE
                // keeps its earlier value.
                MDL_VALE = MDL_PRICE_DISC * MtConvert.StrToFloatCC(MDL_QTY);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion        
    }
}
