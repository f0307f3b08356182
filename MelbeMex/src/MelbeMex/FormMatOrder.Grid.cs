/*
 * Drives the order-detail grid and the supplier-material grid of this form, and the database reads
 * and price imports behind them. CellFormatting rewrites numbers and status codes for display
 * only. PaintGrid (on a change of the order position) and SelectionChanged (for the current row
 * only) colour rows from the shared YellowArr, BlueArr and RedArr id lists and from each row's
 * status and stock numbers. EditMatSupp and the MATSUPP cancel handler switch the supplier grid
 * between editable and locked. The price buttons run a supplier lookup and an import, then pass
 * the resulting material keys to InserToMatorderDet. Helper queries read ids straight from
 * Firebird on their own short-lived connections.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;


using System.IO.Ports;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;


using VelraLin;
using VelraLin.LanguageSupport;
using System.Drawing.Printing;



namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {

        /// <summary>
        /// Changes only the shown text of a cell, not the bound value. Money-like columns become
        /// two decimals with group separators (1234.5 shows as 1,234.50 in an en-US culture), and
        /// quantity columns drop trailing zeros (2.500 shows as 2.5 and 3.000 as 3). Column 0 is
        /// skipped. Any parse or conversion error is caught and shown in a message box, so a bad
        /// value interrupts the user but leaves the grid running.
        /// </summary>
        private void dgvMATORDERDET_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0)
                {
                    #region Discounts
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC1"
                    || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC2"
                    || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC3"
                    || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC4"
                    || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_ADDCHGP"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_SUPP_COST"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_PRICE_DISC"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_PRICE"
                    || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_PRICE_CALC")
                    {
                        // double.Parse uses the current culture, so the stored text must follow
                        // the machine's decimal separator.
                        if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString())) // prikaz decimal z dvema decimalkama
                        {
                            double totalValue = double.Parse(e.Value.ToString());
                            e.Value = totalValue.ToString("N2");
                        }
                    }
                    // MST_QTY can hold the text "N/A", which is left untouched because
                    // double.Parse would throw on it.
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
                    {
                        if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() != "N/A")
                        {
                            double totalValue = double.Parse(e.Value.ToString());
                            e.Value = totalValue.ToString("0.###");
                        }
                    }

                    #endregion Discounts
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_STATUS")
                    {
                        // The integer status is cast to StatusMarOrder, and its enum name is
                        // passed through GetDescription to get the text that is shown.
                        if (e.Value != null && e.Value.ToString() != "") // prikaz statusa v obliki opisa in ne v celem stevilu
                        {
                            int intValue = VelraLin.MtConvert.StrToInt(e.Value.ToString());
                            StatusMarOrder InvType = (StatusMarOrder)intValue;

                            e.Value = System.Enum.GetName(typeof(StatusMarOrder), InvType).GetDescription().ToString();
                        }

                    }
                    // Quantities use "0.###", so at most three decimals are kept and trailing
                    // zeros vanish (0.1235 shows as 0.124).
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_ORDER"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_CALC"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "AVAILABLE"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_DELIVERY"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_MIN_QTY"
                     || dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "QTY_RESERVED")
                    {
                        if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                        {
                            double totalValue = double.Parse(e.Value.ToString());
                            e.Value = totalValue.ToString("0.###");
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        private void dgvMATORDERDET_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        /// <summary>
        /// Colours every row in two passes. First, the row's id in mODIDDataGridViewTextBoxColumn
        /// is checked against YellowArr, then BlueArr, then RedArr, and each match sets the row
        /// default and four cells. A later match overrides an earlier one, so an id in both
        /// YellowArr and RedArr ends up IndianRed. Second, the description, available and
        /// order-quantity cells get a status colour. Because that pass runs last, it always
        /// overrides the array colour on the available and order-quantity cells, while mODIDX and
        /// QTY_RESERVED keep the array colour.
        /// </summary>
        private void PaintGrid()
        {
            if(dgvMATORDERDET.Rows.Count > 0)
            {
                
                foreach (DataGridViewRow myrow in this.dgvMATORDERDET.Rows)
                {
                  
                    if (myrow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        string ModID =  myrow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();

                        // Each list is tested for null and length before the lookup, because
                        // IsStringInArray calls Contains and does not check its array for null.
                        if (YellowArr != null && YellowArr.Length > 0)
                            if (IsStringInArray(YellowArr, ModID))
                            {
                                myrow.DefaultCellStyle.BackColor = Color.Yellow;
                                myrow.Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                                myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                                myrow.Cells["QTY_RESERVED"].Style.BackColor = Color.Yellow;
                                myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                            }
                        if (BlueArr != null && BlueArr.Length > 0)
                            if (IsStringInArray(BlueArr, ModID))
                            {
                                myrow.DefaultCellStyle.BackColor = Color.DeepSkyBlue;
                                myrow.Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                                myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                                myrow.Cells["QTY_RESERVED"].Style.BackColor = Color.DeepSkyBlue;
                                myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                            }
                        if (RedArr != null && RedArr.Length > 0)
                            if (IsStringInArray(RedArr, ModID))
                            {
                                myrow.DefaultCellStyle.BackColor = Color.IndianRed;
                                myrow.Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                                myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                                myrow.Cells["QTY_RESERVED"].Style.BackColor = Color.IndianRed;
                                myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                            }
                    }

                    // Status 5 wins first and gives LimeGreen, whatever the remark or quantities
                    // are.
                    if (myrow.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(5))
                    {
                        myrow.Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                        myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                        myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                    }
                    else if (!string.IsNullOrEmpty(myrow.Cells["mODREMARKDataGridViewTextBoxColumn"].Value.ToString())
                           && myrow.Cells["mODREMARKDataGridViewTextBoxColumn"].Value.ToString().StartsWith(STOCK)
                           && myrow.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(0))
                    {
                        myrow.Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                        myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                        myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                    }
                    else if (VelraLin.MtConvert.StrToFloatCC(myrow.Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString()) <
                        VelraLin.MtConvert.StrToFloatCC(myrow.Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString())
                        + VelraLin.MtConvert.StrToFloatCC(myrow.Cells["QTY_RESERVED"].Value.ToString())
                        - VelraLin.MtConvert.StrToFloatCC(myrow.Cells["mSTQTYMINDataGridViewTextBoxColumn"].Value.ToString())
                        && myrow.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(0))
                    {
                        myrow.Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                        myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                        myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        myrow.Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                        myrow.Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                        myrow.Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                    }
                }
            }

        }

        /// <summary>
        /// Repeats PaintGrid's colouring for the current row only, and also sets the grid-wide
        /// SelectionBackColor so the highlight of a selected yellow, blue or red row keeps its list
        /// colour. It then locks or unlocks line editing from the row's status. Errors are caught
        /// and shown in a message box.
        /// </summary>
        private void dgvMATORDERDET_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvMATORDERDET.CurrentRow == null)
                    return;

                int CurrentRowIndex = dgvMATORDERDET.CurrentRow.Index;
                if (CurrentRowIndex == -1)
                    return;

                // Resets the selection colour first, so a row found in none of the lists does not
                // inherit the colour left by the row selected before it.
                dgvMATORDERDET.DefaultCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;  // vrne svetlo sivo     

                if (dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                {
                    string Moindex = dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();

                    // Unlike PaintGrid, this tests only for null. An empty array simply makes
                    // Contains return false.
                    if (YellowArr != null)
                        if (IsStringInArray(YellowArr, Moindex))
                        {
                            dgvMATORDERDET.Rows[CurrentRowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                            dgvMATORDERDET.DefaultCellStyle.SelectionBackColor = Color.Yellow;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["QTY_RESERVED"].Style.BackColor = Color.Yellow;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Yellow;
                        }
                    if (BlueArr != null)
                        if (IsStringInArray(BlueArr, Moindex))
                        {
                            dgvMATORDERDET.Rows[CurrentRowIndex].DefaultCellStyle.BackColor = Color.DeepSkyBlue;
                            dgvMATORDERDET.DefaultCellStyle.SelectionBackColor = Color.DeepSkyBlue;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["QTY_RESERVED"].Style.BackColor = Color.DeepSkyBlue;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.DeepSkyBlue;
                        }
                    if (RedArr != null)
                        if (IsStringInArray(RedArr, Moindex))
                        {
                            dgvMATORDERDET.Rows[CurrentRowIndex].DefaultCellStyle.BackColor = Color.IndianRed;
                            dgvMATORDERDET.DefaultCellStyle.SelectionBackColor = Color.IndianRed;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["QTY_RESERVED"].Style.BackColor = Color.IndianRed;
                            dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.IndianRed;
                        }
                    if (dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(5))
                    {
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.LimeGreen;
                    }
                    else if (!string.IsNullOrEmpty(dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODREMARKDataGridViewTextBoxColumn"].Value.ToString())
                           && dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODREMARKDataGridViewTextBoxColumn"].Value.ToString().StartsWith(STOCK)
                           && dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(0))
                    {
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Magenta;
                    }
                    else if (VelraLin.MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString()) <
                        VelraLin.MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString())
                        + VelraLin.MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[CurrentRowIndex].Cells["QTY_RESERVED"].Value.ToString())
                        - VelraLin.MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mSTQTYMINDataGridViewTextBoxColumn"].Value.ToString())
                        && dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString() == Convert.ToString(0))
                    {
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.Red;
                    }
                    else
                    {
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                        dgvMATORDERDET.Rows[CurrentRowIndex].Cells["mODQTYORDERDataGridViewTextBoxColumn"].Style.BackColor = Color.LightGray;
                    }
                }
               

                // The status is read from the binding source's current DataRowView, not from the
                // grid cell, so it is the raw integer and not the description that CellFormatting
                // shows. SetReadOnlyLine then applies the editing rules for that status.
                if (mATORDERDETBindingSource.Current != null)
                {
                   

                    StatusMarOrder InvType = (StatusMarOrder)VelraLin.MtConvert.StrToInt(((DataRowView)mATORDERDETBindingSource.Current).Row["MOD_STATUS"].ToString());
                    SetReadOnlyLine(InvType);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Uses LINQ Contains with default string equality, so the match is exact and
        /// case-sensitive ("12" does not match " 12"). A null array throws, so callers must check
        /// it first.
        /// </summary>
        private static bool IsStringInArray(string[] strArray, string key)
        {
            if (strArray.Contains(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the highest MOD_ID stored in MATORDERDET, read over a fresh connection from
        /// Global.DB. Being static, it needs no form instance. Rows added in memory but not yet
        /// saved are not counted.
        /// </summary>
        public static int GetLastModID()
        {
            int MODID = 0;
            using (FbConnection DbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                DbConnection.Open();
                using (FbCommand cmd = new FbCommand("SELECT MAX(MOD_ID) FROM MATORDERDET", DbConnection))
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        MODID = VelraLin.MtConvert.StrToInt(dr[0].ToString());
                    }
                    dr.Close();
                }
                DbConnection.Dispose();
            }
            return MODID;
        }

        /// <summary>
        /// Runs when the header order changes. FillAdditionData is called before the null check, so
        /// it runs even when no order is current. An order whose MO_KEY contains "X" cannot be
        /// refreshed. The detail grid is repainted last, so the colours match the newly bound rows.
        /// </summary>
        private void mATORDERBindingSource_PositionChanged(object sender, EventArgs e)
        {
            FillAdditionData();
            DataRowView el = (DataRowView)mATORDERBindingSource.Current;
            if (el == null)
                return;
            if (el["MO_KEY"].ToString().Contains("X"))
            {
                btnRefresh.Enabled = false;
            }
            else
            {
                btnRefresh.Enabled = true;
            }
            PaintGrid();
        }


        /// <summary>
        /// Unlocks the supplier-material grid for editing.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditMatSupp();
        }

        /// <summary>
        /// Locks the key, supplier name and discounted price columns and unlocks the descriptive,
        /// price, discount, cost, factor, unit and calculated-price columns. Removing CellEndEdit
        /// before adding it back keeps exactly one subscription, however many times Edit is
        /// clicked, so each edit is handled once.
        /// </summary>
        private void EditMatSupp()
        {
            dgvMATSUPP.CellEndEdit -= dgvMATSUPP_CellEndEdit;
            dgvMATSUPP.Columns["MS_PRICE_DISC"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_SUPP_KEY"].ReadOnly = true;
            dgvMATSUPP.Columns["SUPP_NAME1"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_MAT_DESC"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_SUPP_NR"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_PRICE"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_DISCOUNT"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_DISCOUNT_2"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_DISCOUNT_3"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_DISCOUNT_4"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_ADDCHGP"].ReadOnly = false;


            dgvMATSUPP.Columns["MS_SUPP_COST"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_FACT"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_O_UN"].ReadOnly = false;
            dgvMATSUPP.Columns["MS_PRICE_CALC"].ReadOnly = false;

            dgvMATSUPP.CellEndEdit += dgvMATSUPP_CellEndEdit;
        }

        /// <summary>
        /// RejectChanges returns every MATSUPP row to its last accepted values and drops added
        /// rows. The grid is then locked again and saving is disabled. The CellEndEdit subscription
        /// is left in place.
        /// </summary>
        private void btnCancelMsSupp_Click(object sender, EventArgs e)
        {
            dataSet1.MATSUPP.RejectChanges();
            dgvMATSUPP.Columns["MS_PRICE_DISC"].ReadOnly = true;

            dgvMATSUPP.Columns["MS_SUPP_KEY"].ReadOnly = true;
            dgvMATSUPP.Columns["SUPP_NAME1"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_MAT_DESC"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_SUPP_NR"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_PRICE"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_DISCOUNT"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_DISCOUNT_2"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_DISCOUNT_3"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_DISCOUNT_4"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_ADDCHGP"].ReadOnly = true;


            dgvMATSUPP.Columns["MS_SUPP_COST"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_FACT"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_O_UN"].ReadOnly = true;
            dgvMATSUPP.Columns["MS_PRICE_CALC"].ReadOnly = true;
            btnSaveMatSupp.Enabled = false;

        }



        /// <summary>
        /// Drops unsaved order-detail changes in dsMaterials, which is a different DataSet from the
        /// dataSet1 used for MATSUPP, and disables the detail save button.
        /// </summary>
        public void CancelMATORDERDET()
        {
            btnSaveMatOrderDet.Enabled = false;
            dsMaterials.MATORDERDET.RejectChanges();
        }


        /// <summary>
        /// Fills dtUnits with one row per UN_KEY, using the key as both value and display text for
        /// the MS_O_UN combo column. The Value and Text columns are added on every call, so it may
        /// run only once per dtUnits, because adding an existing column name throws.
        /// </summary>
        private void LoadUnit()
        {
            MS_O_UN.DisplayMember = "Text";
            MS_O_UN.ValueMember = "Value";
            dtUnits.Columns.Add(new DataColumn("Value", typeof(string)));
            dtUnits.Columns.Add(new DataColumn("Text", typeof(string)));
            using (FbConnection DbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                DbConnection.Open();
                using (FbCommand cmd = new FbCommand("SELECT UN_KEY FROM UNITS", DbConnection))
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        DataRow row = dtUnits.NewRow();
                        row["Value"] = dr["UN_KEY"].ToString();
                        row["Text"] = dr["UN_KEY"].ToString();
                        dtUnits.Rows.Add(row);
                    }
                    dr.Close();
                }
                DbConnection.Dispose();
            }


        }


        /// <summary>
        /// Opens the supplier form modally on the supplier of the selected supplier-material row,
        /// showing its base data. The form is disposed when it closes.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            DataRowView el = (DataRowView)mATSUPPBindingSource.Current;
            if (el == null)
                return;
            using (FormSuppliers frm = new FormSuppliers())
            {
                frm.SuppKey = el["MS_SUPP_KEY"].ToString();
                frm.ShowBaseData = true;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Predicts the next MATORDER id. GEN_ID with an increment of 0 reads the generator without
        /// advancing it, so nothing is reserved. A generator at 41 gives 42. On a database error it
        /// shows the error and returns 0, so callers can detect failure because a predicted id is
        /// at least 1.
        /// </summary>
        private int GetLastMO_ID()
        {
            int MO_ID = 0;
            try
            {
                using (FbConnection DbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    DbConnection.Open();
                    using (FbCommand cmd = new FbCommand("SELECT GEN_ID(MATORDER_ID_GEN, 0 ) as MO_ID FROM RDB$DATABASE", DbConnection))
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // An empty or missing result leaves MO_ID at 0, so the method returns 1.
                        if (dr.Read() && !string.IsNullOrEmpty(dr["MO_ID"].ToString()))
                        {
                            MO_ID = VelraLin.MtConvert.StrToInt(dr["MO_ID"].ToString());
                        }
                        dr.Close();
                    }
                    DbConnection.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return 0;
            }
            return MO_ID + 1;
        }

        /// <summary>
        /// Same pattern as GetLastMO_ID but for MATORDERDET_ID_GEN. It returns the current value +
        /// 1, or 0 after a shown error.
        /// </summary>
        private int GetLastMOD_ID()
        {
            int MOD_ID = 0;
            try
            {
                using (FbConnection DbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    DbConnection.Open();
                    using (FbCommand cmd = new FbCommand("SELECT GEN_ID(MATORDERDET_ID_GEN, 0 ) as MOD_ID FROM RDB$DATABASE", DbConnection))
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read() && !string.IsNullOrEmpty(dr["MOD_ID"].ToString()))
                        {
                            MOD_ID = (VelraLin.MtConvert.StrToInt(dr["MOD_ID"].ToString()));
                        }
                        dr.Close();
                    }
                    DbConnection.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return 0;
            }
            return MOD_ID + 1;
        }

        /// <summary>
        /// Stores the grid's sort column and direction in static fields, so one saved state is
        /// shared by all instances and grids. An unsorted grid stores a null column, with
        /// SortOrder.None mapped to Descending.
        /// </summary>
        public static void SaveSorting(DataGridView grid)
        {
            _oldSortOrder = grid.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;

            _oldSortCol = grid.SortedColumn;
        }

        /// <summary>
        /// Finds the column again by name, so it works after the columns are rebuilt, as long as a
        /// column with that name still exists. When SaveSorting found no sorted column, nothing
        /// happens.
        /// </summary>
        public static void RestoreSorting(DataGridView grid)
        {
            if (_oldSortCol != null)
            {
                DataGridViewColumn column = grid.Columns[_oldSortCol.Name];
                grid.Sort(column, _oldSortOrder);
            }
        }

        /// <summary>
        /// Looks up the supplier of the selected supplier-material row by MS_KEY, runs the
        /// automatic import for that supplier, and on success inserts that material into the order
        /// details. Every exit path, including an early return, ends by clearing the wait cursor.
        /// </summary>
        private async void btnReadSupplierPrice_Click(object sender, EventArgs e)
        {
            DataRowView el = (DataRowView)mATSUPPBindingSource.Current;
            if (el == null)
            {
                return;
            }
            try
            {
                string  SuppKey = Data.ReadString("MATSUPP", "MS_SUPP_KEY", el["MS_KEY"].ToString());
                if (string.IsNullOrEmpty(SuppKey))
                {
                    return;
                }
                // AutoImportSOG returns true only when its import succeeded. Only then is the
                // detail line created, so a failed import adds nothing.
                if (AutoImport.AutoImportSOG(SuppKey))
                {
                    InserToMatorderDet(SuppKey, el["MS_KEY"].ToString());
                }
             
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }

        }



        /// <summary>
        /// Needs a current detail row, then asks the user to pick a supplier. "SCH" on a developer
        /// PC takes a separate helper path that returns one key. Any other supplier must have a
        /// price list set, and then LookupSupplierPrice runs the import. Cancelling a dialog or
        /// choosing an empty key does nothing.
        /// </summary>
        private void btnReadMaterialPrice_Click(object sender, EventArgs e)
        {
            DataRowView el = (DataRowView)mATORDERDETBindingSource.Current;
            if (el == null)
                return;
            try
            {
                string choice = string.Empty;
                using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupSuppliers))
                {
                    if (frmLookup.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(frmLookup.KeyValue))
                        {
                            choice = frmLookup.KeyValue;
                            // Both conditions must hold. On a non-developer PC, "SCH" falls
                            // through to the normal price-list path.
                            if(choice == "SCH" && Global.DeveloperPC)
                            {
                                var key = new SchHelper().InsertFromSch(this);
                                if(!string.IsNullOrEmpty(key))
                                {
                                    InserToMatorderDet("SCH", key);
                                }
                            }
                            else
                            {
                            string FormPath = Data.ReadString("SUPPLIERS", "SUPP_PRICELIST", frmLookup.KeyValue);
                            if (string.IsNullOrEmpty(FormPath))
                            {
                                // The early return still runs the finally block, so the wait
                                // cursor is cleared.
                                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.PriceListNotSet", "Ni nastavljenega cenika"));
                                return;
                            }


                            LookupSupplierPrice(choice);
                            }
                        }
                    }
                }

            }

            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }

        }
        /// <summary>
        /// Shows the supplier's price-list lookup. On OK with a selected row, it imports the chosen
        /// materials from the supplier's SUPP_LINKS path and adds them to the order details. The
        /// lookup form is disposed in finally, even when an import throws.
        /// </summary>
        private void LookupSupplierPrice(string suppKey)
        {
            FormLookup frmLookup = new FormLookup(LookupTypes.LookupSupplierPrice);
            try
            {
                frmLookup.SuppKey = suppKey;
                if (frmLookup.ShowDialog() == DialogResult.OK)
                {
                    if (frmLookup.SuppKeyRow != null)
                    {
                        string path = Data.ReadBlobText("SUPPLIERS", "SUPP_LINKS", suppKey);
                        // A blob read back as the text "System.Byte[]" is treated like an empty
                        // path and stops the import.
                        if (string.IsNullOrEmpty(path) || path == "System.Byte[]")
                        {
                            return;
                        }
                        BindingSource bindingSource = (BindingSource)frmLookup.ucLookup1.dataGridView1.DataSource;
                        System.Data.DataTable SelectedRows = (System.Data.DataTable)bindingSource.DataSource;
                        // The lookup's table is copied, so the import works on a snapshot and not
                        // on the live grid data.
                        System.Data.DataTable dt = SelectedRows.Copy();
                        string MatKeys = string.Empty;

                        // ImportMaterial fills MatKeys through ref. Those keys are passed to
                        // InserToMatorderDet only when it returns true, and only then is the
                        // finished message shown.
                        if (new UpdateSuppMaterialData().ImportMaterial(path, dt, suppKey, ref MatKeys, null, frmLookup.ucLookup1.dataGridView1))
                        {
                            InserToMatorderDet(suppKey, MatKeys);
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan."));
                        }
                    }
                }
            }
            finally
            {
                frmLookup.Dispose();
            }
        }

        /// <summary>
        /// Hands the export to ExportToExcel.
        /// </summary>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {

            ExportToExcel();
        }


        /// <summary>
        /// Builds a header of ten localized field names joined by semicolons, with no trailing
        /// separator, in the column order MOD_IDX through MOD_PRICE_DISC. Data lines written under
        /// it need the same order and separator.
        /// </summary>
        private static string CreateHeader()
        {
            return LangSupp.TableFields.LoadString("MOD_IDX") + ";" +
                LangSupp.TableFields.LoadString("MOD_MAT") + ";" +
                LangSupp.TableFields.LoadString("MAT_DESC") + ";" +
                LangSupp.TableFields.LoadString("SUPP_NAME1") + ";" +
                LangSupp.TableFields.LoadString("MOD_MAT_SUPP_NR") + ";" +
                LangSupp.TableFields.LoadString("MOD_QTY") + ";" +
                LangSupp.TableFields.LoadString("MAT_O_UN") + ";" +
                LangSupp.TableFields.LoadString("MOD_PRICE") + ";" +
                LangSupp.TableFields.LoadString("MOD_DISC1") + ";" +
                LangSupp.TableFields.LoadString("MOD_PRICE_DISC");
        }


    }
}
