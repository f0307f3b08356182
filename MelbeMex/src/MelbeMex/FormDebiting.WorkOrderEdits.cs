/*
 * Edits the line grid of the debiting document selected in bindingSourceMATERIALDOC and saves or
 * deletes debiting document headers in Firebird. A material lookup fills the current line, and the
 * cell-change handler fills in a missing line index, document ID and order number. For quantity,
 * price or discount edits it also recomputes the discounted price and line value through
 * PriceLeave2 and CalculateMdlPriceValue. GetLastMDL_IDX2 picks the next line index from the
 * database and the grid together. SaveMat writes every header row back and then recalculates
 * stock, and the delete handler removes the selected headers with their lines and reloads the
 * grids.
 */
using System;

using VelraLin;
using VelraLin.LanguageSupport;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        #region Debiting
        //******************** */
        /// <summary>
        /// Lookup for materilas for debting
        /// </summary>
        private void LookUpMDL_MAT_KEY2()
        {
            try
            {
                int i = dgvMATERIALDOCLINE2.CurrentCell.RowIndex;

                // All reads and writes below go to the row under the current cell, so the current
                // cell must not be null when the lookup starts; a null one ends in the catch
                // below.
                DataGridViewRow dgvRow = dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex];
                // Keeps the material key the row held before the lookup in CellValue2.Value2, so
                // that value is still available after the new key overwrites the cell.
                CellValue2.Value2 = Convert.ToString(dgvRow.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value);

                // The using block disposes the lookup dialog once its values have been copied out,
                // whichever way it was closed.
                using (FormLookup lookupForm = new FormLookup(LookupTypes.LookupMaterials, null))
                {
                    // Set before ShowDialog so the setting is already in place when the dialog
                    // opens.
                    lookupForm.FilterLookUpMaterial = true;

                    // Nothing in the row changes unless the dialog returns OK with a non-empty
                    // key, so Cancel or an empty selection leaves the line as it was.
                    if (lookupForm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(lookupForm.KeyValue))
                    {
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value = lookupForm.KeyValue;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn13_MAT_DESC"].Value = lookupForm.Description;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn23_MDL_MAT_O_UN"].Value = lookupForm.MatOUn;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn26_MAT_KEY2"].Value = lookupForm.KeyValue2;


                        // Both values start at 0 and are filled by reference from stock for the
                        // chosen material key.
                        double MST_QTY = 0;
                        double PurchasePrice = 0;
                        bool b = MaterialHelper.GetQtyPriceFromStock(lookupForm.KeyValue, ref MST_QTY, ref PurchasePrice);
                        // When the stock lookup reports failure, the quantity cell shows the text
                        // N/A instead of a number. The price cell below is still written with
                        // whatever PurchasePrice holds, which starts at 0.
                        if (!b)
                            dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value = "N/A";
                        else
                            dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value = MST_QTY;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value = PurchasePrice;
                        // The line index is read as text before the edits are committed. It is
                        // used below to find this line again, and a null cell throws here and ends
                        // in the message box.
                        int MDL_IDX = MtConvert.StrToInt(dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString());

                        // Ending the grid edit and then the CurrencyManager's current edit pushes
                        // the new values from the cells into the bound row before focus moves.
                        dgvMATERIALDOCLINE2.CurrentRow.DataGridView.EndEdit();
                        dgvMATERIALDOCLINE2.EndEdit();
                        CurrencyManager currencyManager1 = (CurrencyManager)dgvMATERIALDOCLINE2.BindingContext[dgvMATERIALDOCLINE2.DataSource, dgvMATERIALDOCLINE2.DataMember];
                        currencyManager1.EndCurrentEdit();

                        // Moves the cursor to the quantity cell of the same row, so the user can
                        // type the amount straight after picking the material.
                        dgvMATERIALDOCLINE2.CurrentCell = dgvMATERIALDOCLINE2["dataGridViewTextBoxColumn14_MDL_QTY", dgvMATERIALDOCLINE2.CurrentCell.RowIndex];

                        // i1 runs in step with the foreach so it can index the same row. Rows
                        // whose index differs are deselected until the first match, which is
                        // selected, and then the loop stops. With indices 1, 2, 3 and MDL_IDX 2,
                        // row 0 is deselected, row 1 is selected and row 2 is left as it was.
                        int i1 = 0;
                        foreach (DataGridViewRow dgvRow1 in dgvMATERIALDOCLINE2.Rows)
                        {
                            if (dgvRow1.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value != null)
                            {
                                if (MtConvert.StrToInt(dgvRow1.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString()) == MDL_IDX)
                                {
                                    dgvMATERIALDOCLINE2.Rows[i1].Selected = true;
                                    break;
                                }
                                else
                                    dgvMATERIALDOCLINE2.Rows[i1].Selected = false;
                            }
                            i1++;
                        }

                        // The row now differs from what is stored, so saving is enabled.
                        btnSaveMatDoc2.Enabled = true;

                        // Totals are recomputed after the price has been written, so the new line
                        // is included.
                        CalculateTotal();
                    }
                }
            }
            catch (SystemException ex)
            {
                // Errors are shown to the user and not rethrown, so any cells written before the
                // failure keep their new values.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Druga materialna dokument
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMATERIALDOCLINE2_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///  Druga materialna dokument
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMATERIALDOCLINE2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler writes to cells of the same grid, and each of those writes would raise
            // CellValueChanged again. It therefore detaches itself first and reattaches in the
            // finally block, even if an exception is thrown.
            try
            {
                dgvMATERIALDOCLINE2.CellValueChanged -= dgvMATERIALDOCLINE2_CellValueChanged;

                // With no current cell the field filling and recalculation are skipped, but the
                // save button below is still enabled.
                if (dgvMATERIALDOCLINE2.CurrentCell != null)
                {
                    string datum = "";
                    // ID materialne premice
                    if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value != null &&
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString() == "")
                    {
                        // The index is filled only when the cell holds an empty-text value. A
                        // DBNull value counts, because its ToString gives an empty string, while a
                        // plain null does not. If GetLastMDL_IDX2 fails it returns 0, and 0 is
                        // written.
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value = GetLastMDL_IDX2();
                    }


                    // The current header row supplies the defaults for the line. If Current is
                    // null, row is null and a fill below throws into the catch.
                    DataRowView row = (DataRowView)bindingSourceMATERIALDOC.Current;
                    // ID materialnega dokumenta
                    if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn28_MDL_MD_ID"].Value != null &&
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn28_MDL_MD_ID"].Value.ToString() == "")
                    {
                        // A new line takes the document ID of the header that is current in
                        // bindingSourceMATERIALDOC.
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn28_MDL_MD_ID"].Value = row["MD_ID"];
                    }

                    // ID delovnega naloga
                    if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value != null &&
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value.ToString() == "")
                    {
                        // The order-number cell of a new line is filled from the header's MD_KEY,
                        // not from any order table.
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value = row["MD_KEY"];
                    }

                       
                    // These stay 0 unless PriceLeave2 computes them. Editing any column other than
                    // the six listed skips recalculation.
                    double MDL_PRICE_DISC = 0;
                    double MDL_VALUE = 0;
                    if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY" || 
                        dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE" ||
                        dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1" ||
                        dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2" ||
                        dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3" ||
                        dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4")
                    {

                        // If the edited cell is empty, or reading another cell fails, PriceLeave2
                        // leaves both values at 0. Those zeros are then written, so clearing the
                        // quantity zeroes the discounted price and the line value.
                        PriceLeave2(e, ref MDL_PRICE_DISC, ref MDL_VALUE);             

                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn21_MDL_PRICE_DISC"].Value = MDL_PRICE_DISC;
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn22_MDL_VALUE"].Value = MDL_VALUE;

                        if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                        {
                            if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value != null &&
                                dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString() != "")
                            {
                                // Parsing uses the current culture. The value is written back with
                                // at most three decimals and no trailing zeros, so 2.50000 becomes
                                // "2.5" and 1.23456 becomes "1.235". Because the handler is
                                // detached, this write does not start a new round.
                                double mdl_qty = double.Parse(dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString());
                                dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value = mdl_qty.ToString("0.###");
                            }

                        }

                        CalculateTotal();
                    }
                }
                // Runs for any edit that reaches this point, including edits to columns that cause
                // no recalculation.
                btnSaveMatDoc2.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Reattaches even after an exception; otherwise later edits would no longer be
                // processed.
                dgvMATERIALDOCLINE2.CellValueChanged += dgvMATERIALDOCLINE2_CellValueChanged;
            }
        }

        /// <summary>
        /// The edited column decides which cell must be non-empty. When it is, all six inputs of
        /// the current row go to CalculateMdlPriceValue as text, and the results come back through
        /// the two ref parameters. Each column matches at most one branch, so there is at most one
        /// calculation per call.
        /// </summary>
        private void PriceLeave2(DataGridViewCellEventArgs e, ref double MDL_PRICE_DISC, ref double MDL_VALUE)
        {

            try
            {


            // Only the edited cell is checked for null. A null in one of the other five cells
            // throws when ToString is called on it, and the outputs keep the values they had on
            // entry.
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            // Same calculation as the quantity branch, entered when the price changed.
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            // The four discount branches differ from the ones above only in which cell gates the
            // call.
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            if (dgvMATERIALDOCLINE2.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4")
            {
                if (dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value != null &&
                    dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString() != "")
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC, ref MDL_VALUE,
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn15_MDL_PRICE"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn16_MDL_DISC1"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn17_MDL_DISC2"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn18_MDL_DISC3"].Value.ToString(),
                        dgvMATERIALDOCLINE2.Rows[dgvMATERIALDOCLINE2.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn19_MDL_DISC4"].Value.ToString());
            }
            }
            catch (SystemException ex)
            {
                // The error is shown here and the caller carries on writing the unchanged ref
                // values.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        
        /// <summary>
        /// Returns the next free line index for the current header: one more than the larger of the
        /// stored maximum and the highest index in the grid. It returns 0 when there is no current
        /// header or an error occurs.
        /// </summary>
        private int GetLastMDL_IDX2()
        {
            try
            {
                DataRowView row = (DataRowView)bindingSourceMATERIALDOC.Current;
                if (row == null)
                    return 0;
                
                int MDL_IDX = 0;
                int LastInGrid = 0;
                
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    // Takes the largest index stored for this document; the header ID is passed as
                    // a parameter, not placed into the SQL text.
                    FbCommand cmdMaxIdx = new FbCommand(" SELECT MAX(MDL_IDX) as MDL_IDX " +
                            " FROM MATERIALDOCLINE " +
                            " WHERE MDL_MD_ID = @MDL_MD_ID", con);
                    cmdMaxIdx.Parameters.AddWithValue("@MDL_MD_ID", row["MD_ID"]);
                    
                    FbDataReader rdMaxIdx = cmdMaxIdx.ExecuteReader();
                    if (rdMaxIdx.Read())
                    {
                        // MAX over no rows gives NULL, which reads as an empty string, so a
                        // document with no stored lines leaves MDL_IDX at 0.
                        if (rdMaxIdx["MDL_IDX"].ToString() != "")
                            MDL_IDX = MtConvert.StrToInt(rdMaxIdx["MDL_IDX"].ToString());
                    }

                    rdMaxIdx.Close();
                    con.Dispose();
                }
                
                // Lines added in the grid but not saved yet can hold higher indices than the
                // database, so the grid is scanned as well.
                foreach (DataGridViewRow dgvRow in dgvMATERIALDOCLINE2.Rows)
                {
                    if (dgvRow.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value != null && dgvRow.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString() != "")
                    {
                        // Convert.ToInt16 throws for text that is not a number or for values above
                        // 32767. The catch then turns either case into a return of 0.
                        if (LastInGrid < Convert.ToInt16(dgvRow.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString()))
                        {
                            LastInGrid = Convert.ToInt16(dgvRow.Cells["dataGridViewTextBoxColumn20_MDL_IDX"].Value.ToString());
                        }
                    }
                }

                // With a stored maximum of 4 and a grid maximum of 6 the result is 7. With 5 and 5
                // it is 6, and with both empty (0 and 0) it is 1.
                if (MDL_IDX >= LastInGrid)
                    return MDL_IDX + 1;
                return LastInGrid + 1;
               
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                // The caller writes this 0 into the index cell, so a failure shows up as index 0
                // and not as an exception.
                return 0;
            }
        }        
        

        /// <summary>
        /// MouseClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMATERIALDOC2_MouseClick(object sender, MouseEventArgs e)
        {
            // A hit type of None means the click landed on the grid's empty area and not on a
            // cell, header or scroll bar. Only such clicks save the header and then the lines.
            DataGridView.HitTestInfo hitTest = dgvMATERIALDOC2.HitTest(e.X, e.Y);
            if (hitTest.Type == DataGridViewHitTestType.None)
            {
                SaveMat();                
                SaveMatLine(false);
            }
        }

        /// <summary>
        /// Passes no status, so MD_STATUS is left as it is stored.
        /// </summary>
        private void btnSaveMatDoc_Click(object sender, EventArgs e)
        {
            SaveMat();
        }

        /// <summary>
        /// When mdStatus is given, MD_STATUS is also written for every header row; otherwise only
        /// text and date are updated.
        /// </summary>
        private void SaveMat(int? mdStatus = null)
        {
            try
            {
                // The selected tab's name is kept so the same tab can be selected again after
                // AddTab(5) has run.
                if (tabControl3.SelectedTab == null) return;
                string currentTabName = tabControl3.SelectedTab.Name;
                // When there is no docs
                if (dgvMATERIALDOC2.RowCount == 0) return;

                // Commits the cell being edited, so values typed but not yet confirmed are
                // included in the update.
                dgvMATERIALDOC2.CurrentRow.DataGridView.EndEdit();

                // The current row's date is captured before the loop and later passed to the stock
                // recalculation.
                string mdDatum = dgvMATERIALDOC2.Rows[dgvMATERIALDOC2.CurrentRow.Index].Cells["dataGridViewTextBoxColumn3_MD_DATE"].Value.ToString();

                // Every header row with an ID is updated, not just the current one. Each gets its
                // own connection and its own UPDATE, with no transaction around the loop.
                foreach (DataGridViewRow dgvRow1 in dgvMATERIALDOC2.Rows)
                {
                    if (dgvRow1.Cells["MD_ID2"].Value != null)
                    {
                        using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                        {
                            FbCommand cmd = new FbCommand();
                            if (mdStatus != null)
                            {
                                cmd.CommandText =
                                    " UPDATE MATERIALDOC " +
                                    " SET  " +
                                    " MD_TEXT = @MD_TEXT, " +
                                    " MD_STATUS = @MD_STATUS, " +
                                    " MD_DATE = @MD_DATE " +
                                    " WHERE MD_ID = @MD_ID";
                                // The status parameter is added only in the branch whose SQL uses
                                // it.
                                cmd.Parameters.Add("@MD_STATUS", FbDbType.Integer, 1, "MD_STATUS").Value = mdStatus;
                            }
                            else
                            {
                                cmd.CommandText =
                                    " UPDATE MATERIALDOC " +
                                    " SET  " +
                                    " MD_TEXT = @MD_TEXT, " +
                                    " MD_DATE = @MD_DATE " +
                                    " WHERE MD_ID = @MD_ID";
                            }

                            // The date cell's text is passed as the parameter value, so it must be
                            // in a form that can be converted to a Firebird date. A null date or
                            // text cell throws here, and rows updated earlier stay updated.
                            cmd.Parameters.Add("@MD_DATE", FbDbType.Date, 60, "MD_DATE").Value = dgvRow1.Cells["dataGridViewTextBoxColumn3_MD_DATE"].Value.ToString();
                            cmd.Parameters.Add("@MD_TEXT", FbDbType.VarChar, 60, "MD_TEXT").Value = dgvRow1.Cells["MD_TEXT_2"].Value.ToString();
                            cmd.Parameters.Add("@MD_ID", FbDbType.Integer, 5, "MD_ID").Value = dgvRow1.Cells["MD_ID2"].Value.ToString();

                            con.Open();
                            cmd.Connection = con;
                            cmd.ExecuteNonQuery();                            
                            con.Dispose();
                        }
                    }
                }


                // The stock recalculation runs only after every header update has succeeded, using
                // the date captured above.
                CalculateStockDebiting2(mdDatum);
                btnSaveMatDoc.Enabled = false;
                AddTab(5);
                
                {
                    // Restores the tab that was selected before AddTab(5), looked up by its name.
                    tabControl3.SelectedTab = tabControl3.TabPages[currentTabName];
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnDeleteMatDoc_Click(object sender, EventArgs e)
        {
            try
            {
                // The key is used only in the confirmation text and stays empty when no cell is
                // current.
                string docKey = string.Empty;
                if (dgvMATERIALDOC2.CurrentCell != null)                
                    docKey = dgvMATERIALDOC2.Rows[dgvMATERIALDOC2.CurrentCell.RowIndex].Cells["MD_KEY2"].Value.ToString();

                // Loads the localized confirmation text by its key, falling back to the built-in
                // default.
                string strMsg = LangSupp.Data.LoadString("Msg.DeleteOrder", "Ali ste prepričani, da želite izbrisati delovni nalog");
                
                DialogResult dialogResult = MessageBoxes.ShowDelete(strMsg + " " + docKey + "?");
                if (dialogResult == DialogResult.Yes)
                {
                    // Pending edits are committed to the data source before the selected rows are
                    // read.
                    dgvMATERIALDOC2.CurrentRow.DataGridView.EndEdit();
                    dgvMATERIALDOC2.EndEdit();
                    CurrencyManager currencyManager1 = (CurrencyManager)dgvMATERIALDOC2.BindingContext[dgvMATERIALDOC2.DataSource, dgvMATERIALDOC2.DataMember];
                    currencyManager1.EndCurrentEdit();

                    // Every selected row is handled, so several headers can be deleted in one
                    // confirmation. The new-row placeholder and rows without an ID are skipped.
                    foreach (DataGridViewRow dgvRow in dgvMATERIALDOC2.SelectedRows)
                    {
                        if (dgvRow.Cells["MD_ID2"].Value != null && !dgvRow.IsNewRow)
                        {
                            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                            {
                                con.Open();
                                using (FbCommand cmd = new FbCommand())
                                {
                                    // The header and its lines are deleted by two separate
                                    // commands on one connection, header first, each keyed by the
                                    // same header ID.
                                    cmd.CommandText =
                                        "DELETE FROM MATERIALDOC " +
                                        "WHERE MD_ID = @MD_ID ";
                                    cmd.Parameters.Add("@MD_ID", FbDbType.Integer, 5, "MD_ID").Value = dgvRow.Cells["MD_ID2"].Value.ToString();                                    
                                    cmd.Connection = con;
                                    cmd.ExecuteNonQuery();
                                }

                                using (FbCommand cmd = new FbCommand())
                                {
                                    cmd.CommandText =
                                        "DELETE FROM MATERIALDOCLINE " +
                                        "WHERE MDL_MD_ID = @MDL_MD_ID ";
                                    cmd.Parameters.Add("@MDL_MD_ID", FbDbType.Integer, 5, "MDL_MD_ID").Value = dgvRow.Cells["MD_ID2"].Value.ToString();
                                    cmd.Connection = con;
                                    cmd.ExecuteNonQuery();
                                }

                                con.Dispose();
                            }
                        }
                    }
                }
                // The refresh runs even when the user answered No: it disables saving, reloads
                // both grids and calls the tab handler directly with null arguments.
                btnSaveMatDoc.Enabled = false;
                FillDgv2(false);
                FillDgv2Line(true);
                tabControl4_Selected(null, null);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs on every exit, including a No answer and an exception. Each call therefore
                // adds one subscription of the position-changed handler.
                bindingSourceMATERIALDOC.PositionChanged += BindingSourceMATERIALDOC_PositionChanged;
            }
        }
        #endregion
    }
}
