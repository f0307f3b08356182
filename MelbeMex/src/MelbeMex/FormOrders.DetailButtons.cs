/*
 * Handles the order form's buttons: printing advance invoices, importing and saving materials, and
 * creating, copying, deleting, saving and moving through order positions and order elements. Most
 * handlers read the current order from oRDERSBindingSource and stop when there is none. They then
 * change rows in dataSet1 through binding sources and write them back with table adapters or
 * direct SQL. While rows are added in code, the grids' CellValidating and SelectionChanged
 * handlers are detached, and a finally block attaches them again so they do not fire on rows still
 * being filled in. A SystemException is shown in a message box rather than passed on.
 */
#region using

using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

using NetTopologySuite.Operation.Union;

#endregion using

namespace MelbeMex
{
    public partial class FormOrders
    {
        #region Properties


        #endregion Properties

        #region Events ADVINVOICES

        /// <summary>
        /// Prints the advance invoices selected in dgvADVINVOICES as one report, limited to the
        /// order of the current advance invoice. Ctrl opens the designer instead of the preview.
        /// </summary>
        private void btnPrintAdvInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                string advinvoiceList = string.Empty;
                // Builds a comma-separated list of quoted ADI_NR values. Rows with a null number
                // are skipped, and each new value is put in front, so selected rows A, B, C give
                // the list C,B,A.
                foreach (DataGridViewRow row in dgvADVINVOICES.SelectedRows)
                {
                    if (row.Cells["ADI_NR"].Value != null)
                    {
                        if (string.IsNullOrEmpty(advinvoiceList))
                        {
                            advinvoiceList = row.Cells["ADI_NR"].Value.ToString().Quoted();
                        }
                        else
                        {
                            advinvoiceList = row.Cells["ADI_NR"].Value.ToString().Quoted() + "," + advinvoiceList;
                        }
                    }
                }

                DataRowView order = (DataRowView) oRDERSBindingSource.Current;
                if (order == null) return;

                DataRowView adcvInvoice = (DataRowView) aDVINVOICESBindingSource.Current;
                if (adcvInvoice == null) return;


                // These shared Print settings are filled in before the Design or Preview call
                // below. The customer key comes from the current order, not from the advance
                // invoice.
                Print.UseCustomer = true;
                Print.ProformaInv = true;
                Print.CustomerKey = order["OR_CUST"].ToString();
                // The report file is looked up by report type and index 4. An empty result stops
                // the print and asks the user to set up the proforma report.
                string fileFrx = ReportSettings.GetReportFrx(ReportTypes.CustomerAdministrationReport, 4);
                if (string.IsNullOrEmpty(fileFrx))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterPrepaymentInvoice", "Vnesite izpis za predračune!"));
                    return;
                }
                string fullPathReport = Path.Combine(Global.Params.FrxPath, fileFrx);
                string reportName = ReportSettings.GetReportName(null, fileFrx);
                // This is a full SELECT passed to the report as its data query. It keeps only rows
                // of the current advance invoice's order whose numbers are in the list built
                // above.
                string where = " SELECT * FROM ADVINVOICES WHERE ADI_ORDER = " + adcvInvoice["ADI_ORDER"].ToString().Quoted() +
                    " AND ADI_NR IN (" + advinvoiceList + ")";
                // The comparison is exact, so Ctrl alone opens the designer, while Ctrl with Shift
                // or Alt still gives the preview.
                if (ModifierKeys == Keys.Control)
                {
                    Print.Design(fullPathReport, where, "", reportName);
                }
                else
                {
                    Print.Preview(fullPathReport, where, "", reportName);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        #endregion Events ADVINVOICES

        #region Events ORMATERIALS

        private void btnSaveOrMaterials_Click(object sender, EventArgs e)
        {
            try
            {
                SaveOrMaterials();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnDeleteOrMaterials_Click(object sender, EventArgs e)
        {
            DeleteORMATERIALS();
        }

        /// <summary>
        /// Imports material lines for the current order from a CSV file the user picks. The file
        /// dialog starts in the Import folder under VellavikPath.
        /// </summary>
        private void btnImportCsv_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drvOrders = (DataRowView) oRDERSBindingSource.Current;
                if (drvOrders == null) return;
                string OR_KEY = drvOrders["OR_KEY"].ToString();

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*";
                openFileDialog1.InitialDirectory = Path.Combine(Global.Params.VellavikPath, "Import");
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ImportOrMaterials import = new ImportOrMaterials();
                    import.Import(OR_KEY, openFileDialog1.FileName);
                }

                // The table is refilled even when the file dialog is cancelled. The navigator is
                // then bound to the binding source again, so it follows the reloaded ORMATERIALS
                // rows.
                oRMATERIALSTableAdapter.FillByMat(dataSet1.ORMATERIALS);
                OrMaterialsBindingNavigator.BindingSource = oRMATERIALSBindingSource;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion Events ORMATERIALS

        #region

        /// <summary>
        /// Adds a position to the current order. The next number from Global.PosNr is offered in
        /// FormNewPosition. The accepted key is stored upper-case with quantity 1, the position is
        /// saved, and it is selected in the grid.
        /// </summary>
        private void btnNewOrPosition_Click(object sender, EventArgs e)
        {
            textOP_MEMO_CUST.Text = string.Empty;
            textOP_MEMO_PROD.Text = string.Empty;
            string pos = Global.PosNr.GetNextPos();

            DataRowView important = (DataRowView) oRDERSBindingSource.Current;
            if (important == null) return;
            string currentOrKey = important["OR_KEY"].ToString();

            using (FormNewPosition formPos = new FormNewPosition(pos))
            {
                if (formPos.ShowDialog() == DialogResult.OK)
                {
                    // Validation is switched off while the new row is added and its fields are
                    // set. The finally block below always switches it back on.
                    dgvORPOSITIONS.CellValidating -= dgvORPOSITIONS_CellValidating;
                    pos = formPos.PosKey;
                    // IncreaseNr is called only after the dialog is accepted, so a cancelled
                    // dialog leaves Global.PosNr untouched by this method.
                    Global.PosNr.IncreaseNr(false);

                    try
                    {
                        DataSet1.ORPOSITIONSRow drPos = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                        // The order key goes through textOR_KEY first, and the row takes the
                        // trimmed text from it.
                        textOR_KEY.Text = currentOrKey;
                        drPos.OP_OR_KEY = textOR_KEY.Text.Trim();
                        // Position keys are stored upper-case. SetOrPosPos compares exactly, so it
                        // must get the same upper-case form to find this row again.
                        drPos.OP_POS_KEY = pos.ToUpper();
                        drPos.OP_QTY = 1;
                        textOP_POS_KEY.Text = pos.ToUpper();
                        dataSet1.ORPOSITIONS.Rows.Add(drPos);
                        textOP_POS_DESC.Focus();

                        SetOrPosPos(pos.ToUpper());
                        // The detail fields are reset for the new position, and the calculation
                        // value starts from WorkValue in the settings.
                        textOR_CALC_VAL.Text = Convert.ToString(Global.SettingsData.WorkValue);
                        textOP_DATE_DELIVERY.Text = string.Empty;
                        textOP_DATE_INVOICE.Text = string.Empty;
                        textOP_MEMO_CUST.Text = "";
                        textOP_MEMO_PROD.Text = "";
                        btnSaveOrPosition.Enabled = true;
                        // The selection is set again after SavePositions, so the new position is
                        // current when the handler ends.
                        SavePositions();
                        SetOrPosPos(pos.ToUpper());
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                    finally
                    {
                        dgvORPOSITIONS.CellValidating += dgvORPOSITIONS_CellValidating;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the grid row whose OP_POS_KEY equals value, with case counted, and moves
        /// oRPOSITIONSBindingSource to the same index so the detail fields show that row. The grid
        /// index serves as the binding source position, which holds while the grid shows the
        /// source's rows in order. Rows before the match are deselected, rows after it are left
        /// alone, and if nothing matches the position stays where it was.
        /// </summary>
        private void SetOrPosPos(string value)
        {
            int i = 0;
            foreach (DataGridViewRow row in dgvORPOSITIONS.Rows)
            {
                // Rows with a null key, such as an empty new row, are skipped but still counted in
                // i, so the index keeps matching the grid row.
                if (row.Cells["OP_POS_KEY"].Value != null)
                {
                    if (row.Cells["OP_POS_KEY"].Value.ToString() == value)
                    {
                        dgvORPOSITIONS.Rows[i].Selected = true;
                        oRPOSITIONSBindingSource.Position = i;
                        break;
                    }
                    else
                    {
                        dgvORPOSITIONS.Rows[i].Selected = false;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Copies a position of the current order under a new key the user types. The source key
        /// comes from textOP_POS_KEY or, when that is empty, from the current grid row, and it is
        /// also the default shown in the input box. If the box is cancelled or the key is not
        /// changed, nothing is copied.
        /// </summary>
        private void btnCopyOrPosition_Click(object sender, EventArgs e)
        {
            try
            {
                dgvORPOSITIONS.CellValidating -= dgvORPOSITIONS_CellValidating;
                DataRowView important = (DataRowView) oRDERSBindingSource.Current;
                if (important == null) return;
                string fromOpPosKey = string.Empty;
                string toOpPosKey = string.Empty;
                if (!string.IsNullOrEmpty(textOP_POS_KEY.Text))
                {
                    fromOpPosKey = textOP_POS_KEY.Text.Trim();
                    toOpPosKey = textOP_POS_KEY.Text.Trim();
                }
                else
                {
                    // With no key in the text box and no current cell there is nothing to copy.
                    // The finally block still attaches the validation handler again.
                    if (dgvORPOSITIONS.CurrentCell == null) return;
                    DataGridViewRow rowPos = dgvORPOSITIONS.Rows[dgvORPOSITIONS.CurrentCell.RowIndex];
                    if (rowPos.Cells["OP_POS_KEY"].Value != null)
                    {
                        fromOpPosKey = rowPos.Cells["OP_POS_KEY"].Value.ToString();
                        toOpPosKey = rowPos.Cells["OP_POS_KEY"].Value.ToString();
                    }
                }

                // Input length is capped at the largest length that OP_POS_KEY allows in
                // ORPOSITIONS.
                int fieldLen = TABLE.GetMaxFieldLenInTable("ORPOSITIONS", "OP_POS_KEY");
                DialogResult dr = InputBox.Show(this, LangSupp.Data.LoadString("Msg.OrderPos", "Šifra pozicije"),
                                                LangSupp.Data.LoadString("Msg.OrderEnterPos", "Vnesite šifro pozicije"),
                                                ref toOpPosKey, false, fieldLen);
                if (dr == DialogResult.OK && fromOpPosKey != toOpPosKey)
                    try
                    {
                        string orKeyQuote = important["OR_KEY"].ToString().Quoted();
                        // tmpNew is never added to the table. It only holds the source row's
                        // values (the last match, if there are several) for UpdateOrPosition to
                        // copy onto the new row.
                        DataSet1.ORPOSITIONSRow tmpNew = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                        foreach (DataRow r in dataSet1.ORPOSITIONS.Select("OP_OR_KEY = " + orKeyQuote + " AND OP_POS_KEY = " + fromOpPosKey.Quoted()))
                        {
                            DataSet1.ORPOSITIONSRow rTmp = (DataSet1.ORPOSITIONSRow) r;
                            DataSet1.ORPOSITIONSRow row = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                            // ItemArray copies every column, including the order and position
                            // keys. OP_POS_KEY is then replaced, so the copy gets its own
                            // upper-case key under the same order.
                            row.ItemArray = rTmp.ItemArray;
                            tmpNew.ItemArray = rTmp.ItemArray;
                            row.OP_POS_KEY = toOpPosKey.ToUpper();

                            dataSet1.ORPOSITIONS.Rows.Add(row);
                        }
                        // The new row is saved before UpdateOrPosition, so the rows it finds by
                        // the new key are already written.
                        oRPOSITIONSTableAdapter.Update(dataSet1.ORPOSITIONS);

                        // orKeyQuote is passed already quoted because UpdateOrPosition puts it
                        // into the filter as it is.
                        UpdateOrPosition(toOpPosKey, orKeyQuote, tmpNew);


                        // When Global.Params.InMegaCAD is set and OrderNo is not empty, only that
                        // order's positions are reloaded. Otherwise the whole ORPOSITIONS table is
                        // refilled.
                        if (Global.Params.InMegaCAD && OrderNo != string.Empty)
                        {
                            oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, OrderNo);
                        }
                        else
                        {
                            oRPOSITIONSTableAdapter.Fill(dataSet1.ORPOSITIONS);
                        }
                        // After the reload, the rows are sorted by key and the grid and navigator
                        // are bound again before the copy is selected.
                        oRPOSITIONSBindingSource.Sort = "OP_POS_KEY ASC";
                        dgvORPOSITIONS.DataSource = oRPOSITIONSBindingSource;
                        OrPositionsbindingNavigator.BindingSource = oRPOSITIONSBindingSource;
                        SetOrPosPos(toOpPosKey);
                        textOP_POS_DESC.Focus();


                        // OP_MEMO_CUST and OP_MEMO_PROD are copied from the source position to the
                        // new one directly in the database, each through a subquery on the same
                        // table. The memo fields are then read back for the new key.
                        SqlFunc.ExecuteCmdSql(string.Format("UPDATE ORPOSITIONS t1 SET " +
                                " OP_MEMO_CUST = (select OP_MEMO_CUST from ORPOSITIONS t2 " +
                                " where t2.OP_OR_KEY = {0} and t2.OP_POS_KEY = {1})," +
                                " OP_MEMO_PROD = (select OP_MEMO_PROD from ORPOSITIONS t2 " +
                                " where t2.OP_OR_KEY = {0} and t2.OP_POS_KEY = {1}) " +
                                " WHERE t1.OP_OR_KEY = {0} and t1.OP_POS_KEY = {2}",
                                           important["OR_KEY"].ToString().Quoted(), fromOpPosKey.Quoted(), toOpPosKey.ToUpper().Quoted()));

                        FillOrPosMemo(important["OR_KEY"].ToString(), toOpPosKey.ToUpper());
                        FillTabOnPositions(false);
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                dgvORPOSITIONS.CellValidating += dgvORPOSITIONS_CellValidating;
            }
        }

        /// <summary>
        /// Sets numeric and boolean fields on every row of the order whose key is newOpPosKey,
        /// taking the values from OsPosRowForUpdate. Each value is converted through its string
        /// form with StrToFloatCC or StrToBool, and then the table is written back. currentOrKey
        /// must arrive already quoted; newOpPosKey is quoted here.
        /// </summary>
        private void UpdateOrPosition(string newOpPosKey, string currentOrKey, DataSet1.ORPOSITIONSRow OsPosRowForUpdate)
        {
            foreach (DataRow r in dataSet1.ORPOSITIONS.Select("OP_OR_KEY  = " + currentOrKey +
                " AND OP_POS_KEY = " + newOpPosKey.Quoted()))
            {
                r["OP_QTY"] = OsPosRowForUpdate["OP_QTY"].ToString().StrToFloatCC();
                r["OP_PRICE_MAT"] = OsPosRowForUpdate["OP_PRICE_MAT"].ToString().StrToFloatCC();
                r["OP_PRICE_WORK"] = OsPosRowForUpdate["OP_PRICE_WORK"].ToString().StrToFloatCC();
                r["OP_PRICE_WORKP"] = OsPosRowForUpdate["OP_PRICE_WORKP"].ToString().StrToFloatCC();
                r["OP_WORK_H"] = OsPosRowForUpdate["OP_WORK_H"].ToString().StrToFloatCC();
                r["OP_DISCOUNT"] = OsPosRowForUpdate["OP_DISCOUNT"].ToString().StrToFloatCC();
                r["OP_DISCOUNTP"] = OsPosRowForUpdate["OP_DISCOUNTP"].ToString().StrToFloatCC();
                r["OP_OPTION"] = OsPosRowForUpdate["OP_OPTION"].ToString().StrToBool();
                r["OP_HEAD_POS"] = OsPosRowForUpdate["OP_HEAD_POS"].ToString().StrToBool();
                r["OP_PROD_POS"] = OsPosRowForUpdate["OP_PROD_POS"].ToString().StrToBool();
                r["OP_QTY_IN_DRAWING"] = OsPosRowForUpdate["OP_QTY_IN_DRAWING"].ToString().StrToFloatCC();
                r["OP_POS_W"] = OsPosRowForUpdate["OP_POS_W"].ToString().StrToFloatCC();
                r["OP_POS_D"] = OsPosRowForUpdate["OP_POS_D"].ToString().StrToFloatCC();
                r["OP_POS_H"] = OsPosRowForUpdate["OP_POS_H"].ToString().StrToFloatCC();
                r["OP_IS_MACRO"] = OsPosRowForUpdate["OP_IS_MACRO"].ToString().StrToBool();
                r["OP_IS_MODIFIED"] = OsPosRowForUpdate["OP_IS_MODIFIED"].ToString().StrToBool();
                r["OP_MC3D"] = OsPosRowForUpdate["OP_MC3D"].ToString().StrToBool();
                r["OP_QTY_PRODUCTION"] = OsPosRowForUpdate["OP_QTY_PRODUCTION"].ToString().StrToFloatCC();
                r["OP_QTY_DELIVERY"] = OsPosRowForUpdate["OP_QTY_DELIVERY"].ToString().StrToFloatCC();
            }
            oRPOSITIONSTableAdapter.Update(dataSet1.ORPOSITIONS);
        }

        private void btnSaveOrPosition_Click(object sender, EventArgs e)
        {
            SavePositions();
        }

        /// <summary>
        /// After confirmation, which names only the current position, deletes the elements of every
        /// selected position and removes those rows from the grid. It then deletes the current
        /// position's elements again by key, reloads the elements and saves the positions.
        /// </summary>
        private void btnDeleteOrPosition_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView rowView = (DataRowView) oRPOSITIONSBindingSource.Current;
                if (rowView == null) return;
                string orkey = rowView["OP_OR_KEY"].ToString();
                string poskey = rowView["OP_POS_KEY"].ToString();

                DialogResult DlgResult = MessageBoxes.ShowDelete(null, tabPozicije.Text
                                                                 , poskey + "-" + rowView["OP_POS_DESC"].ToString());
                if (DlgResult == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in dgvORPOSITIONS.SelectedRows)
                    {
                        // Rows without a bound DataRowView skip the element delete but are still
                        // removed from the grid.
                        DataRowView selView = row.DataBoundItem as DataRowView;
                        if (selView != null)
                        {
                            string selOrKey = selView["OP_OR_KEY"].ToString();
                            string selPosKey = selView["OP_POS_KEY"].ToString();
                            if (!String.IsNullOrEmpty(selOrKey) && !String.IsNullOrEmpty(selPosKey))
                            {
                                // The delete is parameterised and runs on generalConnect, one
                                // command per selected row.
                                using (FbCommand cmd = new FbCommand(" DELETE FROM ORELEMENTS WHERE OE_OR_KEY = @OR_KEY AND OE_POS_KEY = @POS_KEY", generalConnect))
                                {
                                    cmd.Parameters.AddWithValue("@OR_KEY", selOrKey);
                                    cmd.Parameters.AddWithValue("@POS_KEY", selPosKey);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        dgvORPOSITIONS.Rows.RemoveAt(row.Index);
                    }

                    // orkey and poskey were read from the current row before the loop, so this
                    // delete still runs after that row has left the grid.
                    if (!String.IsNullOrEmpty(orkey) && !String.IsNullOrEmpty(poskey))
                    {
                        SqlFunc.ExecuteCmdSql(" DELETE FROM ORELEMENTS WHERE OE_OR_KEY = " + orkey.Quoted()
                                + " AND OE_POS_KEY = " + poskey.Quoted());
                        FillOrElements();
                    }
                    // The save button is enabled before SavePositions is called. SaveOrElements
                    // uses the same pattern, where a disabled button turns the save into a no-op.
                    btnSaveOrPosition.Enabled = true;
                    SavePositions();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// After each move of the position binding source, CorrectEmptyDatePos and then
        /// EventChangeForOrPositions run for the newly current position.
        /// </summary>
        private void btnFirstOrPosition_Click(object sender, EventArgs e)
        {
            oRPOSITIONSBindingSource.MoveFirst();
            CorrectEmptyDatePos();
            EventChangeForOrPositions();
        }

        private void btnPreviousOrPosition_Click(object sender, EventArgs e)
        {
            oRPOSITIONSBindingSource.MovePrevious();
            CorrectEmptyDatePos();
            EventChangeForOrPositions();
        }

        private void btnNextOrPosition_Click(object sender, EventArgs e)
        {
            oRPOSITIONSBindingSource.MoveNext();
            CorrectEmptyDatePos();
            EventChangeForOrPositions();
        }

        private void btnLastOrPosition_Click(object sender, EventArgs e)
        {
            oRPOSITIONSBindingSource.MoveLast();
            CorrectEmptyDatePos();
            EventChangeForOrPositions();
        }

        private void btnCancelPositions_Click(object sender, EventArgs e)
        {
            // Only pending edits of the current position are thrown away; rows already written by
            // a table adapter stay.
            oRPOSITIONSBindingSource.CancelEdit();
        }

        private void panelPos_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the position panel saves the positions straight away.
            SavePositions();
        }

        #endregion ORPOSITIONS

        #region

        private void btnSaveOrPostMat_Click(object sender, EventArgs e)
        {
            try
            {
                SaveOrPostMat();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnDeleteOrPostMat_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteOrPosMat();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion ORPOSMAT

        #region ELEMENTS

        /// <summary>
        /// Adds an element to the current order, and only if the order already has positions in the
        /// database. On the all-elements tab (tabPageAll5, or a tab whose Name is null), the user
        /// picks a position and the row is added with AddNew. On any other tab, whose Name is taken
        /// as the position key, the user picks an element, and a row is built with the next
        /// OE_EL_ID and the element's data copied in.
        /// </summary>
        private void btnNewOrElements_Click(object sender, EventArgs e)
        {
            DataRowView order = (DataRowView) oRDERSBindingSource.Current;
            if (order == null) return;
            string currentOrKey = order["OR_KEY"].ToString();

            // The count reads the database, so positions added but not yet saved do not count.
            if (Data.Count("ORPOSITIONS", generalConnect, "OP_OR_KEY = " + currentOrKey.Quoted()) == 0)
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.InsertPosition", "Najprej vnesite pozicije!"));
                return;
            }
            // Both grid handlers stay off while the row is built. The finally block restores them
            // and calls EventChangeForOrElements(true) even after a cancel or an error.
            dgvORELEMENTS.SelectionChanged -= dgvORELEMENTS_SelectionChanged;
            dgvORELEMENTS.CellValidating -= dgvORELEMENTS_CellValidating;

            try
            {
                if (tabControlFirst.SelectedTab.Name == null || tabControlFirst.SelectedTab.Name == "tabPageAll5")
                {
                    // Filtering on the order keeps the new row among the rows of that order.
                    oRELEMENTSBindingSource.Filter = "OE_OR_KEY = " + currentOrKey.Quoted();
                    using (FormLookup fl = new FormLookup(LookupTypes.LookupPositions))
                    {
                        fl.Filter = "OP_OR_KEY = " + currentOrKey.Quoted();
                        if (fl.ShowDialog() == DialogResult.OK)
                        {
                            // Clearing the sort keeps the added row at the end, so MoveLast lands
                            // on it.
                            oRELEMENTSBindingSource.Sort = null;
                            oRELEMENTSBindingSource.AddNew();
                            oRELEMENTSBindingSource.MoveLast();
                            // Mono's grid learns of the new row only after the move, so it is made current here.
                            dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_POS_KEY", oRELEMENTSBindingSource.Position];

                            // The picked position key is written into the grid cell, and
                            // SetKeyValue then runs on it.
                            if (!string.IsNullOrEmpty(fl.KeyValue))
                            {
                                dgvORELEMENTS["OE_POS_KEY", dgvORELEMENTS.CurrentCell.RowIndex].Value = fl.KeyValue;
                                SetKeyValue();
                            }
                            // The focus moves to OE_EL_KEY only when that column is visible, since
                            // a hidden cell cannot be made current.
                            if (dgvORELEMENTS["OE_EL_KEY", dgvORELEMENTS.CurrentCell.RowIndex].Visible)
                                dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_EL_KEY", dgvORELEMENTS.CurrentCell.RowIndex];


                            DataRowView elem = (DataRowView) oRELEMENTSBindingSource.Current;
                            // AddNew does not take the order key from the filter, so OE_OR_KEY is
                            // set on the row by hand.
                            elem.Row["OE_OR_KEY"] = currentOrKey;

                            dgvORELEMENTS.DataSource = oRELEMENTSBindingSource;

                            // This sequence marks the current cell as edited, commits the row
                            // through the binding source and then leaves the grid's edit mode.
                            dgvORELEMENTS.Refresh();
                            dgvORELEMENTS.BeginEdit(true);
                            dgvORELEMENTS.NotifyCurrentCellDirty(true);
                            oRELEMENTSBindingSource.EndEdit();
                            dgvORELEMENTS.CancelEdit();
                            btnSaveOrElements.Enabled = true;

                            LookUpOE_EL_KEY(true);
                            ValidateAll();
                            CalculateBluePanel();

                        }
                        else
                        {
                            // A cancelled lookup clears Key.sKey.
                            Key.sKey = string.Empty;
                        }
                    }
                }
                else
                {
                    using (FormLookup fl = new FormLookup(LookupTypes.LookupElements))
                    {
                        if (fl.ShowDialog() == DialogResult.OK)
                        {
                            // The tab's Name is used as the position key both in the filter and in
                            // the new row.
                            oRELEMENTSBindingSource.Filter = "OE_POS_KEY = " + tabControlFirst.SelectedTab.Name.ToString().Quoted()
                                + " and OE_OR_KEY = " + currentOrKey.Quoted();

                            DataSet1.ORELEMENTSRow eleRowNew = dataSet1.ORELEMENTS.NewORELEMENTSRow();
                            eleRowNew["OE_POS_KEY"] = tabControlFirst.SelectedTab.Name.ToString();
                            eleRowNew["OE_OR_KEY"] = currentOrKey;
                            // OE_EL_ID comes from GetLastOE_EL_ID, and OE_IDX starts equal to it.
                            eleRowNew["OE_EL_ID"] = GetLastOE_EL_ID();
                            eleRowNew["OE_IDX"] = eleRowNew["OE_EL_ID"];
                            if (!string.IsNullOrEmpty(fl.KeyValue)) eleRowNew["OE_EL_KEY"] = fl.KeyValue;
                            dataSet1.ORELEMENTS.Rows.Add(eleRowNew);

                            oRELEMENTSBindingSource.MoveLast();
                            // As above: Mono's grid learns of the new row only after the move.
                            dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_POS_KEY", oRELEMENTSBindingSource.Position];
                            dgvORELEMENTS.Refresh();

                            // Fills the new current row from the picked element's data.
                            CopyDataFromElements(fl.KeyValue, false);
                            if (dgvORELEMENTS["OE_QTY", dgvORELEMENTS.CurrentCell.RowIndex].Visible)
                                dgvORELEMENTS.CurrentCell = dgvORELEMENTS["OE_QTY", dgvORELEMENTS.CurrentCell.RowIndex];


                            dgvORELEMENTS.DataSource = oRELEMENTSBindingSource;

                            dgvORELEMENTS.Refresh();
                            dgvORELEMENTS.BeginEdit(true);
                            dgvORELEMENTS.NotifyCurrentCellDirty(true);
                            oRELEMENTSBindingSource.EndEdit();
                            dgvORELEMENTS.CancelEdit();
                            // GetElemThk runs after the row is committed, so it sees the element's
                            // copied data.
                            GetElemThk();
                            btnSaveOrElements.Enabled = true;

                        }
                        else
                        {
                            Key.sKey = string.Empty;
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
                dgvORELEMENTS.CellValidating += dgvORELEMENTS_CellValidating;
                dgvORELEMENTS.SelectionChanged += dgvORELEMENTS_SelectionChanged;
                EventChangeForOrElements(true);

            }
        }

        private void btnSaveOrElements_Click(object sender, EventArgs e)
        {
            try
            {
                SaveOrElements();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Saves the current element only while btnSaveOrElements is enabled. Adding an element
        /// enables the button, and a finished save disables it. The picture is stored as JPEG bytes
        /// in OE_PIC through SqlHelper, for the row matched by OE_OR_KEY and OE_EL_ID. All other
        /// DataSet changes go through tableAdapterManager.UpdateAll.
        /// </summary>
        public void SaveOrElements(bool saveOrElemExtraMat = true)
        {
            try
            {
                if (btnSaveOrElements.Enabled)
                {
                    Cursor = Cursors.WaitCursor;
                    DataRowView rowCurOPR = (DataRowView)oRELEMENTSBindingSource.Current;
                    // This return still passes through the finally block, which resets the cursor.
                    if (rowCurOPR == null) return;

                    SqlHelper sqlHelper = new SqlHelper();
                    Image imgSelected = null;
                    if (pictureOrderElement.pictureBox1.Image != null)
                    {
                        MemoryStream memoStream = new MemoryStream();
                        pictureOrderElement.pictureBox1.Image.Save(memoStream, ImageFormat.Jpeg);
                        // GetBuffer returns the stream's underlying array without copying it.
                        byte[] buffer = memoStream.GetBuffer();
                        sqlHelper.Add("OE_PIC", buffer);
                        imgSelected = pictureOrderElement.pictureBox1.Image;
                    }

                    // Validate commits the value of the focused control, and ValidateAll runs,
                    // before the binding sources end their edits.
                    Validate();
                    ValidateAll();

                    // Callers pass false to leave out the extra-material save.
                    if (saveOrElemExtraMat) SaveOrElemExtraMat();

                    oRELEMENTSBindingSource.EndEdit();
                    oRELEMCNCBindingSource.EndEdit();
                    oRELEMACTBindingSource.EndEdit();
                    removeUnsedRow();

                    // The production type is taken from the combo box only when it has a value
                    // selected.
                    if (rowCurOPR != null && cmbOE_PRODUCTION_TYPE.SelectedValue != null)
                    {
                        rowCurOPR["OE_PRODUCTION_TYPE"] = cmbOE_PRODUCTION_TYPE.SelectedValue;
                    }
                    // OE_EL_ID goes into the condition unquoted, as a number, while the order key
                    // is quoted.
                    sqlHelper.Execute("ORELEMENTS",
                                                "OE_OR_KEY = " + rowCurOPR["OE_OR_KEY"].ToString().Quoted() + " and OE_EL_ID = " + rowCurOPR["OE_EL_ID"]);

                    sqlHelper.Dispose();
                    // The picture is assigned to the box again after the save, from the reference
                    // kept above.
                    pictureOrderElement.pictureBox1.Image = imgSelected;
                    tableAdapterManager.UpdateAll(dataSet1);
                    LoadORELEMEXTRAMAT();

                    // ORELEMCNC is refilled from the database after the save, and then GetElemThk
                    // runs again.
                    oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
                    GetElemThk();
                    btnSaveOrElements.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnDeleteOrElements_Click(object sender, EventArgs e)
        {
            DeleteOrElements();
        }

        private void btnCancelOrElements_Click(object sender, EventArgs e)
        {
            // Throws away pending edits in all four element-related binding sources; rows already
            // saved are not touched.
            bsOrElemExtraMat.CancelEdit();
            oRELEMCNCBindingSource.CancelEdit();
            oRELEMENTSBindingSource.CancelEdit();
            oRELEMACTBindingSource.CancelEdit();
        }

        private void btnFirstOrElements_Click(object sender, EventArgs e)
        {
            OrElementsButton(btnFirstOrElements);
        }

        private void btnPreviousOrElements_Click(object sender, EventArgs e)
        {
            OrElementsButton(btnPreviousOrElements);
        }

        private void btnNextOrElements_Click(object sender, EventArgs e)
        {
            OrElementsButton(btnNextOrElements);
        }

        private void btnLastOrElements_Click(object sender, EventArgs e)
        {
            OrElementsButton(btnLastOrElements);
        }

        /// <summary>
        /// The four element navigation buttons share this method, and the button passed as sender
        /// picks the move. Before moving, the selection is cleared and only the row at the current
        /// position is selected. Any other sender moves nothing but still calls
        /// EventChangeForOrElements(true).
        /// </summary>
        private void OrElementsButton(object sender)
        {
            // An empty grid skips the selection, because Rows[Position] needs a row at the binding
            // source's position.
            if (dgvORELEMENTS.Rows.Count > 0)
            {
                dgvORELEMENTS.ClearSelection();
                dgvORELEMENTS.Rows[oRELEMENTSBindingSource.Position].Selected = true;
            }
            if (sender == btnFirstOrElements)
            {
                oRELEMENTSBindingSource.MoveFirst();
            }
            else if (sender == btnPreviousOrElements)
            {
                oRELEMENTSBindingSource.MovePrevious();
            }
            else if (sender == btnNextOrElements)
            {
                oRELEMENTSBindingSource.MoveNext();
            }
            else if (sender == btnLastOrElements)
            {
                oRELEMENTSBindingSource.MoveLast();
            }

            EventChangeForOrElements(true);
        }

        #endregion Events Order ELEMENTS
    }
}
