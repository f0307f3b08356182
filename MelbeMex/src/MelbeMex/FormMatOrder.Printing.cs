/*
 * Handles what happens after a supplier offer or work order is chosen on the material order
 * screen, and then previews, prints, exports to PDF or emails the order detail lines. UseData
 * copies the current supplier offer into the current detail line and saves it. The print, PDF and
 * email handlers all take the same path. They save the detail grid, ask ShowSupplier for the
 * chosen suppliers, and then either go straight to the order variant or let
 * CustomMessageBoxMatOrder choose between enquiry and order. Before the report is built by Prepare
 * or GeneratePdf, UpdateBeforePrint or UpdateBeforePrintEnquiry stamps status (and, for orders, a
 * batch number) on the selected lines. Each handler reads FirstDisplayedScrollingRowIndex before
 * saving and restores it afterwards, so the user keeps their place in the detail grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using static MelbeMex.Global;

namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {
        /// <summary>
        /// Copies the offer under the supplier grid's current cell into the current order detail
        /// line. The values are written twice: into the detail grid cells, then into the DataRow
        /// behind mATORDERDETBindingSource. In the DataRow copy, prices, discounts, extra charges
        /// and costs go through MtConvert.StrToFloatCC. The line is then saved, and the supplier
        /// list is reordered and refetched. Any exception, including one from a missing detail cell
        /// or a null offer value, ends the method without a message.
        /// </summary>
        private void UseData()
        {
            try
            {
                // With no current cell in the supplier grid there is no offer to copy, so nothing
                // changes. The detail grid is assumed to have a current cell.
                if (dgvMATSUPP.CurrentCell == null)
                    return;
                else
                {
                    // The scroll position is kept because SaveMatOrderDet below can move the grid;
                    // it is restored once the save has run.
                    int rowIndex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;

                    // Every cell write here uses the row index of each grid's current cell. The
                    // source offer is therefore whatever row the user has focused in dgvMATSUPP,
                    // and each value is passed in as its ToString() text.
                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODSUPPDataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_SUPP_KEY"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["sUPPNAME1DataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["SUPP_NAME1"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_PRICE"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC1DataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_DISCOUNT"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC2DataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_DISCOUNT_2"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC3DataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_DISCOUNT_3"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDISC4DataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_DISCOUNT_4"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATSUPPNRDataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_SUPP_NR"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODADDCHGPDataGridViewTextBoxColumn"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_ADDCHGP"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODSUPPCOSTDataGridViewTextBoxColumn"].Value =
                         dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_SUPP_COST"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["MOD_MS_O_UN"].Value =
                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_O_UN"].Value.ToString();

                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["MOD_PRICE_CALC"].Value =
                          dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_PRICE_CALC"].Value.ToString();

                    // The department is looked up with Data.ReadString, passing the SUPPCONTACTS
                    // table, the SUPPCO_DEP column and the offer's MS_CONT_ID. The same string
                    // goes into both the grid cell and the data row.
                    string suppDep = Data.ReadString("SUPPCONTACTS", "SUPPCO_DEP", ((DataRowView)mATSUPPBindingSource.Current).Row["MS_CONT_ID"].ToString());
                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["SUPPCO_DEP"].Value = suppDep;

                    // The offer values are read again from the data row behind
                    // mATSUPPBindingSource.Current rather than from the grid cells. They are then
                    // stored in the detail data row, so the bound row, not only the display,
                    // carries the new supplier, prices and discounts.
                    string modSupp = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_SUPP_KEY"].ToString();
                    string modSuppName = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["SUPP_NAME1"].ToString();
                    string modPrice = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_PRICE"].ToString();
                    string modDisc1 = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_DISCOUNT"].ToString();
                    string modDisc2 = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_DISCOUNT_2"].ToString();
                    string modDisc3 = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_DISCOUNT_3"].ToString();
                    string modDisc4 = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_DISCOUNT_4"].ToString();
                    string matSuppNr = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_SUPP_NR"].ToString();
                    string modAddChgP = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_ADDCHGP"].ToString();
                    string modSuppCost = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_SUPP_COST"].ToString();
                    string modSOUn = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_O_UN"].ToString();
                    string modPriceCalc = ((System.Data.DataRowView)mATSUPPBindingSource.Current).Row["MS_PRICE_CALC"].ToString();


                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_SUPP"] = modSupp;
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["SUPP_NAME1"] = modSuppName;
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_PRICE"] = MtConvert.StrToFloatCC(modPrice);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_DISC1"] = MtConvert.StrToFloatCC(modDisc1);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_DISC2"] = MtConvert.StrToFloatCC(modDisc2);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_DISC3"] = MtConvert.StrToFloatCC(modDisc3);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_DISC4"] = MtConvert.StrToFloatCC(modDisc4);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_MAT_SUPP_NR"] = matSuppNr;
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_ADDCHGP"] = MtConvert.StrToFloatCC(modAddChgP);
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_SUPP_COST"] = MtConvert.StrToFloatCC(modSuppCost);


                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_PRICE_CALC"] = MtConvert.StrToFloatCC(modPriceCalc);

                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["SUPPCO_DEP"] = suppDep;

                    // MS_O_UN is a read-only column in the typed MATORDERDET table, and assigning
                    // to it while ReadOnly is set throws. The flag is lifted only around this one
                    // write and set back straight after.
                    this.dsMaterials.MATORDERDET.Columns["MS_O_UN"].ReadOnly = false;
                    ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MS_O_UN"] = modSOUn;
                    this.dsMaterials.MATORDERDET.Columns["MS_O_UN"].ReadOnly = true;


                    // The save button is enabled and the grid repainted before SaveMatOrderDet
                    // runs, so the new values are visible and the line is stored in the same step.
                    btnSaveMatOrderDet.Enabled = true;
                    dgvMATORDERDET.Refresh();

                    SaveMatOrderDet();
                    // The scroll position captured at the start is put back after the save.
                    dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;

                    // When the chosen offer is already the first row of the supplier grid, nothing
                    // more happens. For any other row, MatSupp.FirstPlace is called with the grid
                    // and its binding source, and the offers for the line's material (MOD_MAT) are
                    // refetched. MoveFirst then makes the top offer current.
                    if (dgvMATSUPP.CurrentRow.Index == 0)
                        return;

                    MatSupp.FirstPlace(dgvMATSUPP, mATSUPPBindingSource);

                    mATSUPPTableAdapter.FillBySupplierMatSup(dataSet1.MATSUPP, ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString());
                    mATSUPPBindingSource.MoveFirst();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Opening the second tab loads the offers for the current detail line's material. This
        /// happens only when no offers are loaded yet and the current line has a non-empty MOD_MAT.
        /// The save button is disabled and the grid repainted on every click on that tab.
        /// </summary>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                if (mATSUPPBindingSource.Count == 0 && mATORDERDETBindingSource.Count > 0 && !string.IsNullOrEmpty(((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString()))
                {
                    mATSUPPTableAdapter.FillBySupplierMatSup(dataSet1.MATSUPP, ((System.Data.DataRowView)mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString());
                }
                btnSaveMatOrderDet.Enabled = false;
                PaintGrid();
            }
        }

        /// <summary>
        /// A pending edit in the supplier grid is committed as soon as the current cell moves. The
        /// typed value then reaches the data source before other handlers read the row.
        /// </summary>
        private void dgvMATSUPP_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvMATSUPP.IsCurrentCellDirty)
                dgvMATSUPP.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }


        private void btnShowReservation_Click(object sender, EventArgs e)
        {
            ShowReservation();
        }
        /// <summary>
        /// Opens the reservation dialog for the current detail line, filled with its material key,
        /// its description and the order number of the current order. Nothing opens when either
        /// binding source has no current row; the using block disposes the dialog after it closes.
        /// </summary>
        private void ShowReservation()
        {
            if (dgvMATORDERDET.Rows.Count > 0)
            {
                System.Data.DataRowView row = ((System.Data.DataRowView)mATORDERDETBindingSource.Current);
                if (row == null)
                    return;

                System.Data.DataRowView rowOrder = ((System.Data.DataRowView)mATORDERBindingSource.Current);
                if (rowOrder == null)
                    return;

                using (FormReservationQuantity frm = new FormReservationQuantity())
                {
                    frm.MdlMatKey = row["MOD_MAT"].ToString();
                    frm.MdlMatDesc = row["MAT_DESC"].ToString();
                    frm.ModOrderNr = rowOrder["OR_ORDER_NR"].ToString();
                    frm.ShowDialog();
                }
            }
        }


        #region Import material from work order
        private void btnInsertMatOrder_Click(object sender, EventArgs e)
        {
            InsertMatOrder();
        }

        /// <summary>
        /// Imports the materials of the current order's MO_KEY. GetLastMOD_IDX is passed as the
        /// starting index, and progressBar1 shows progress. On success the detail lines are
        /// refetched, and the text returned through strInsertCommand is stored in the order's
        /// MO_TEXT. Validate and EndEdit push pending edits into the row before the MATORDER table
        /// adapter writes it. AcceptChanges then marks the freshly loaded detail rows as unchanged.
        /// </summary>
        private void InsertMatOrder()
        {
            System.Data.DataRowView row = ((System.Data.DataRowView)mATORDERBindingSource.Current);
            if (row == null)
                return;

            string strInsertCommand = string.Empty;
            string descr = string.Empty;

            if (ImportMaterialsOrders.Import(row["MO_KEY"].ToString(), progressBar1, GetLastMOD_IDX(), ImportTypeMaterialsOrders.Order, ref strInsertCommand, ref descr))
            {
                mATORDERDETTableAdapter.FillBySuppMatStoc(this.dsMaterials.MATORDERDET);

                row["MO_TEXT"] = strInsertCommand;
                this.Validate();
                mATORDERBindingSource.EndEdit();

                mATORDERTableAdapter.Update(this.dsMaterials.MATORDER);
                this.dsMaterials.MATORDERDET.AcceptChanges();
            }
        }

        #endregion

        /// <summary>
        /// Only a click on empty grid space (hit type None) saves the detail lines; clicks on
        /// cells, headers or scroll bars fall through.
        /// </summary>
        private void dgvMATORDERDET_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = dgvMATORDERDET.HitTest(e.X, e.Y);


            if (hti.Type == DataGridViewHitTestType.None)
                SaveMatOrderDet();
        }

        /// <summary>
        /// Same rule for the supplier grid: a click outside any row, column or header saves the
        /// offers through SaveMatSupp.
        /// </summary>
        private void dgvMATSUPP_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = dgvMATSUPP.HitTest(e.X, e.Y);

            if (hti.Type == DataGridViewHitTestType.None)
                SaveMatSupp();
        }

        /// <summary>
        /// Previews the report without touching line status or batch numbers, because neither
        /// UpdateBeforePrint nor UpdateBeforePrintEnquiry is called here. If Ctrl alone is held
        /// when the button is pressed, the dialog is set up for Design and the report opens in the
        /// designer instead. The comparison is exact, so Ctrl+Shift gives Keys.Control | Keys.Shift
        /// and takes the Preview path.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (mATORDERDETBindingSource.Current == null)
                    return;

                int rowIndex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                SaveMatOrderDet();


                // ShowSupplier yields the chosen suppliers as one string of quoted keys. A null or
                // empty result stops the preview with nothing shown.
                string supp = ShowSupplier();

                if (!string.IsNullOrEmpty(supp))
                {
                    using (CustomMessageBoxMatOrder cM = new CustomMessageBoxMatOrder())
                    {
                        bool ctrl = false;

                        Keys keyData = ModifierKeys;

                        if (keyData == Keys.Control)
                        {
                            cM.reportTypeMatOrder = ReportTypeMatOrder.Design;
                            ctrl = true;

                        }
                        else
                            cM.reportTypeMatOrder = ReportTypeMatOrder.Preview;


                        cM.ShowDialog();

                        // Only the Enquiry and Order answers print. Any other answer, such as
                        // closing the dialog, leaves the report unprinted while the scroll
                        // position is still restored.
                        if (cM.answerMatOrder == AnswerMatOrder.Enquiry)
                            this.Print(AnswerMatOrder.Enquiry, ctrl, supp);
                        else if (cM.answerMatOrder == AnswerMatOrder.Order)
                            this.Print(AnswerMatOrder.Order, ctrl, supp);

                    }
                    dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
        }

        /// <summary>
        /// Prints for the suppliers chosen in ShowSupplier. If the current detail line already has
        /// status Naroceno, the order variant is printed without asking. Otherwise the user picks
        /// enquiry or order, and the matching update method stamps the selected lines before
        /// Prepare builds the report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRowView row = ((System.Data.DataRowView)mATORDERDETBindingSource.Current);

                if (row == null)
                    return;

                int rowIndex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                SaveMatOrderDet();
                string supp = ShowSupplier();

                if (!string.IsNullOrEmpty(supp))
                {
                    // mod_status = 2 -> order prepared
                    if (MtConvert.StrToInt(row["MOD_STATUS"].ToString()) == (int)StatusMarOrder.Naroceno)
                    {
                        // The lines are renumbered and stamped before Prepare runs, so the printed
                        // report reads the batch numbers and status just written. The fourth
                        // Prepare argument is false here, whereas Print passes true.
                        UpdateBeforePrint(StatusMarOrder.Naroceno, supp);

                        // report1 is shown only when Prepare reports success. In this branch the
                        // scroll position is likewise restored only on success.
                        if (Prepare("", "", "", false, AnswerMatOrder.Order, "", supp))
                        {
                            report1.Show();
                            dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                        }
                    }
                    else
                    {
                        using (CustomMessageBoxMatOrder cM = new CustomMessageBoxMatOrder())
                        {
                            cM.reportTypeMatOrder = ReportTypeMatOrder.Report;
                            cM.ShowDialog();

                            if (cM.answerMatOrder == AnswerMatOrder.Enquiry)
                            {
                                UpdateBeforePrintEnquiry(StatusMarOrder.Povprasevanje, supp);
                                if (Prepare("", "", "", false, AnswerMatOrder.Enquiry, "", supp))
                                    report1.Show();
                            }
                            else if (cM.answerMatOrder == AnswerMatOrder.Order)
                            {
                                UpdateBeforePrint(StatusMarOrder.Naroceno, supp);
                                if (Prepare("", "", "", false, AnswerMatOrder.Order, "", supp))
                                    report1.Show();
                            }
                        }

                        dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
        }

        /// <summary>
        /// Same flow as printing, but GeneratePdf writes a file instead of showing the report. The
        /// target folder is the Pdf subfolder of Global.Params.VellavikPath, followed by pathOrder
        /// or pathEnquiry. It is created when missing, and Directory.CreateDirectory also creates
        /// any missing parent folders. After a successful export, Explorer opens on that folder.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRowView row = ((System.Data.DataRowView)mATORDERDETBindingSource.Current);

                if (row == null)
                    return;

                int rowIndex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                SaveMatOrderDet();
                string supp = ShowSupplier();

                if (!string.IsNullOrEmpty(supp))
                {
                    // mod_status = 2 -> order prepared
                    if (MtConvert.StrToInt(row["MOD_STATUS"].ToString()) == (int)StatusMarOrder.Naroceno)
                    {
                        // The folder is created before UpdateBeforePrint runs, so a failure to
                        // create it stops the export before any line status or batch number is
                        // changed.
                        if (!Directory.Exists(Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder)))
                            Directory.CreateDirectory(Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder));

                        UpdateBeforePrint(StatusMarOrder.Naroceno, supp);

                        if (GeneratePdf(false, AnswerMatOrder.Order, supp))
                        {
                            System.Diagnostics.Process.Start("explorer.exe", Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder));
                            dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                        }
                    }
                    else
                    {
                        using (CustomMessageBoxMatOrder cM = new CustomMessageBoxMatOrder())
                        {
                            cM.reportTypeMatOrder = ReportTypeMatOrder.Report;
                            cM.ShowDialog();

                            if (cM.answerMatOrder == AnswerMatOrder.Enquiry)
                            {
                                if (!Directory.Exists(Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry)))
                                    Directory.CreateDirectory(Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry));

                                UpdateBeforePrintEnquiry(StatusMarOrder.Povprasevanje, supp);
                                if (GeneratePdf(false, AnswerMatOrder.Enquiry, supp))
                                    System.Diagnostics.Process.Start("explorer.exe", Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry));
                            }
                            else if (cM.answerMatOrder == AnswerMatOrder.Order)
                            {
                                if (!Directory.Exists(Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder)))
                                    Directory.CreateDirectory(Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder));

                                UpdateBeforePrint(StatusMarOrder.Naroceno, supp);
                                if (GeneratePdf(false, AnswerMatOrder.Order, supp))
                                    System.Diagnostics.Process.Start("explorer.exe", Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder));
                            }
                        }

                        dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
        }
        /// <summary>
        /// Email follows the print flow but calls GeneratePdf with true as its first argument. Its
        /// result is not checked, so the scroll position is restored whether or not the export
        /// succeeded. No Pdf folder is created in this handler.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRowView row = ((System.Data.DataRowView)mATORDERDETBindingSource.Current);

                if (row == null)
                    return;

                int rowIndex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
                SaveMatOrderDet();
                string supp = ShowSupplier();

                if (!string.IsNullOrEmpty(supp))
                {
                    // mod_status = 2 -> order prepared
                    if (MtConvert.StrToInt(row["MOD_STATUS"].ToString()) == (int)StatusMarOrder.Naroceno)
                    {
                        UpdateBeforePrint(StatusMarOrder.Naroceno, supp);
                        GeneratePdf(true, AnswerMatOrder.Order, supp);
                        dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                    else
                    {
                        using (CustomMessageBoxMatOrder cM = new CustomMessageBoxMatOrder())
                        {
                            cM.reportTypeMatOrder = ReportTypeMatOrder.Report;
                            cM.ShowDialog();

                            if (cM.answerMatOrder == AnswerMatOrder.Enquiry)
                            {
                                UpdateBeforePrintEnquiry(StatusMarOrder.Povprasevanje, supp);
                                GeneratePdf(true, AnswerMatOrder.Enquiry, supp);
                            }
                            else if (cM.answerMatOrder == AnswerMatOrder.Order)
                            {
                                UpdateBeforePrint(StatusMarOrder.Naroceno, supp);
                                GeneratePdf(true, AnswerMatOrder.Order, supp);
                            }
                        }
                        dgvMATORDERDET.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
        }

        /// <summary>
        /// Print Material Orders
        /// </summary>
        /// <param name="keyControl">if CTRL pressed -> TRUE</param>
        private void Print(AnswerMatOrder answerMatOrder, bool keyControl, string suppliers)
        {
            // Prepare is called with true as its fourth argument, the only place in this file that
            // does so. On success, keyControl chooses the report designer over the viewer.
            try
            {
                if (Prepare("", "", "", true, answerMatOrder, "", suppliers))
                {
                    if (keyControl) report1.Design();
                    else report1.Show();
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
        }

        /// <summary>
        /// Update before preview and print
        /// </summary>
        /// <param name="status">Status of materials order</param>
        private void UpdateBeforePrint(StatusMarOrder status, string suppliers)
        {
            // The binding source position is saved so the same index can be made current again
            // after the reload below. CellValueChanged is detached for the whole method, so its
            // handler does not run on changes made here. The finally block reattaches it even when
            // an error is shown.
            try
            {
                int saveRow = mATORDERDETBindingSource.Position;
                dgvMATORDERDET.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvMATORDERDET_CellValueChanged);

                // The first pass collects supplier and batch for every line with a non-zero
                // quantity, not only selected lines, but only when status is Naroceno. These pairs
                // give the highest batch number already used per supplier.
                List<Sarza> ls = new List<Sarza>();
                List<SelectRows> selectedRows = new List<SelectRows>();
                foreach (DataGridViewRow dgvRow in dgvMATORDERDET.Rows)
                {
                    if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        if (MtConvert.StrToFloatCC(dgvRow.Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString()) != 0 && status == StatusMarOrder.Naroceno)
                        {
                            ls.Add(new Sarza
                                  {
                                      modSupp = dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString(),
                                      modBatch = MtConvert.StrToInt(dgvRow.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString())
                                  }
                                  );
                        }

                        // Rows that are selected and whose supplier is among those chosen are
                        // remembered by MOD_ID, because the reload further down clears the grid
                        // selection. A supplier key counts as listed when it is one of the quoted
                        // keys in the suppliers string.
                        if (!string.IsNullOrEmpty(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()) && suppliers.Contains(Convert.ToString(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && dgvRow.Selected)
                        {
                            selectedRows.Add(new SelectRows
                            {
                                modId = MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString())
                            });
                        }
                    }
                }

                // The second pass updates the database directly, one statement per line. Only
                // lines with no batch (empty or 0) qualify, and each must also be selected, have a
                // non-zero quantity and belong to a listed supplier. Lines that already carry a
                // batch keep both their batch and their status.
                foreach (DataGridViewRow dgvRow in dgvMATORDERDET.Rows)
                {
                    string seltrig = string.Empty;
                    if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        if (string.IsNullOrEmpty(dgvRow.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString()) || MtConvert.StrToInt(dgvRow.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString()) == 0)
                        {
                            // Row is selected and quantity is not zero 
                            if (!string.IsNullOrEmpty(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()) && suppliers.Contains(Convert.ToString(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && dgvRow.Selected && MtConvert.StrToFloatCC(dgvRow.Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString()) != 0)
                            {
                                if (status == StatusMarOrder.Naroceno)
                                {
                                    // Every qualifying line was also added to ls in the first
                                    // pass, so the sequence for its supplier is never empty. For
                                    // example, if supplier A's lines have batches 0, 4 and 2, the
                                    // maximum is 4 and each new line for A gets 5. ls is not
                                    // changed inside this loop, so all new lines of one supplier
                                    // share one batch.
                                    int modBa = ls.Where(r => r.modSupp == dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()).Max(v => v.modBatch);
                                    if (string.IsNullOrEmpty(seltrig))
                                    {
                                        // Single quotes in the supplier key and MO key are doubled
                                        // so they fit inside the SQL string literals. The row is
                                        // matched on supplier, MO key and MOD_ID together.
                                        SqlFunc.ExecuteCmdSql(" UPDATE MATORDERDET  SET MOD_BATCH_NR =" + (modBa + 1) +
                                               " WHERE MOD_SUPP = '" + dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString().Replace("'", "''") +
                                               "' and  MOD_MO_KEY = '" + dgvRow.Cells["mODMOKEYDataGridViewTextBoxColumn"].Value.ToString().Replace("'", "''") +
                                               "' and  MOD_ID = " + MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString()));
                                    }
                                }
                                // The status is written for each qualifying line whatever the
                                // status argument is, while the batch write above happens only for
                                // Naroceno.
                                SqlFunc.ExecuteCmdSql(" UPDATE MATORDERDET  SET MOD_STATUS =" + (int)status +
                                                       " WHERE MOD_ID = " + MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString()));
                            }
                        }
                    }
                }

                // The statements above bypass the dataset, so the detail table is refetched to
                // show the new batch and status. The position is restored by index, not by key, so
                // it points at the same place in the new list.
                mATORDERDETTableAdapter.FillBySuppMatStoc(this.dsMaterials.MATORDERDET);
                mATORDERDETBindingSource.Position = saveRow;

                System.Data.DataRowView rowOrderDet = (System.Data.DataRowView)mATORDERDETBindingSource.Current;

                // Both handlers are detached while SaveUpdateLine saves the current line, so the
                // save does not re-enter selection or current-item logic. They are attached again
                // right after.
                dgvMATORDERDET.SelectionChanged -= new System.EventHandler(dgvMATORDERDET_SelectionChanged);
                 mATORDERDETBindingSource.CurrentItemChanged -= new System.EventHandler(mATORDERDETBindingSource_CurrentItemChanged);

                SaveUpdateLine(rowOrderDet);
                 
                dgvMATORDERDET.SelectionChanged += new System.EventHandler(dgvMATORDERDET_SelectionChanged);
                 mATORDERDETBindingSource.CurrentItemChanged += new System.EventHandler(mATORDERDETBindingSource_CurrentItemChanged);
                // set selected rows
                foreach (DataGridViewRow dgvRow in dgvMATORDERDET.Rows)
                {
                    if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        SelectRows selrws = selectedRows.Where(r => r.modId == MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString())).FirstOrDefault();
                        if (selrws != null)
                        {
                            if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString() ==
                                selrws.modId.ToString())
                                dgvRow.Selected = true;
                        }
                    }
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
            finally
            {
                dgvMATORDERDET.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMATORDERDET_CellValueChanged);
            }
        }

        /// <summary>
        /// Marks lines as enquiries without going through SQL. For each selected line whose
        /// supplier key is one of the quoted keys in supp, the status cell in the grid is set,
        /// whatever its quantity or batch. No batch numbers are assigned. SaveUpdateLine is then
        /// given the current detail row. The remembered MOD_IDs are used to select those lines
        /// again afterwards. CellValueChanged stays detached throughout, so the status cell writes
        /// do not trigger its handler.
        /// </summary>
        private void UpdateBeforePrintEnquiry(StatusMarOrder status, string supp)
        {
            try
            {
                dgvMATORDERDET.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvMATORDERDET_CellValueChanged);

                List<SelectRows> selectedRows = new List<SelectRows>();
                foreach (DataGridViewRow dgvRow in dgvMATORDERDET.Rows)
                {
                    if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        if (!string.IsNullOrEmpty(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()) && supp.Contains(Convert.ToString(dgvRow.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && dgvRow.Selected)
                        {
                            // The status is set on the grid cell, so it reaches the bound data row
                            // and is then saved through SaveUpdateLine, not written by a direct
                            // statement as in UpdateBeforePrint.
                            dgvRow.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value = (int)status;
                            selectedRows.Add(new SelectRows
                            {
                                modId = MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString()
                                )
                            });
                        }
                    }
                }

                // Only the current detail row is passed to SaveUpdateLine, even though several
                // selected lines may have had their status changed above.
                System.Data.DataRowView rowOrderDet = (System.Data.DataRowView)mATORDERDETBindingSource.Current;
                SaveUpdateLine(rowOrderDet);

                // set selected rows
                foreach (DataGridViewRow dgvRow in dgvMATORDERDET.Rows)
                {
                    if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                    {
                        SelectRows selRws = selectedRows.Where(r => r.modId == MtConvert.StrToInt(dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString())).FirstOrDefault();
                        if (selRws != null)
                        {
                            if (dgvRow.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString() ==
                                selRws.modId.ToString())
                                dgvRow.Selected = true;
                        }
                    }
                }
            }
            catch (SystemException excep)
            {
                MessageBoxes.ShowErrorException(excep);
            }
            finally
            {
                dgvMATORDERDET.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMATORDERDET_CellValueChanged);
            }
        }
    } //public partial class FormMatOrder : Form
} //namespace MTdata
