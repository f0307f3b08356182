/*
 * Implements the debiting form's stock posting, line numbering, list filtering, report printing
 * and search handlers against a Firebird database and the form's bound DataSet. InsertToMatStock
 * checks every line of a document against stock before it subtracts any quantities, then reloads
 * the line table. The year and status tab handlers share the fields filterStatus, filterStatus2
 * and filterYear, and each one combines its own condition with whatever the others left there.
 * Printing runs Prepare first, which loads a report file and registers its data sources. A right
 * click over the execute button reverses a processed document once a password has been entered.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        /// <summary>
        /// Runs two passes over the lines of document MD_ID, ordered by MDL_IDX. The first pass
        /// only validates: an empty material key, a material with no MATSTOCK row, a quantity above
        /// the available stock, or a zero quantity each show a message and return false before any
        /// update runs. The second pass subtracts each line's quantity from MATSTOCK. It returns
        /// true only if at least one line was posted. Errors are shown and return false. The cmd
        /// argument is not read.
        /// </summary>
        private bool InsertToMatStock(int MD_ID, FbConnection connect, FbCommand cmd)
        {
            try
            {
                // The caller may pass a closed connection, so it is opened here before the readers
                // use it.
                if (connect.State == ConnectionState.Closed)
                    connect.Open();

                FbCommand cmdcnt = null;
                FbCommand cmd1 = null;
                cmd1 = new FbCommand(" SELECT * FROM MATERIALDOCLINE  WHERE MDL_MD_ID = " + MD_ID + @"
                                                ORDER BY MDL_IDX", connect);
                var rdr1 = cmd1.ExecuteReader();

                while (rdr1.Read())
                {
                    // A line without a material key stops validation for the whole document.
                    if (rdr1["MDL_MAT_KEY"].ToString() == "")
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.InsertMaterials", "Vnesite material!"));

                        connect.Dispose();
                        return false;
                    }
                    cmdcnt = new FbCommand(" SELECT COUNT(*) as NoOfRecord  FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect);
                    cmdcnt.Parameters.AddWithValue("@MST_MAT_KEY", rdr1["MDL_MAT_KEY"].ToString());
                    var rdrcnt = cmdcnt.ExecuteReader();
                    if (rdrcnt.Read())
                    {
                        // A count of "0" means the material was never stocked, so the message
                        // shows its description from the helper.
                        if (rdrcnt["NoOfRecord"].ToString() == "0")
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.Material","Material:")+Environment.NewLine + 
                                MaterialHelper.GetMatDescWithKey(rdr1["MDL_MAT_KEY"].ToString(), connect) + 
                                 Environment.NewLine + LangSupp.Data.LoadString("Msg.NotExistInStock", "ne obstaja v skladišču!"));
                            connect = null;
                            return false;
                        }
                        else
                        {
                            // The current document's MD_DATE is passed to CalculateStockDebiting,
                            // so the available quantity is computed relative to that date. An
                            // empty string is passed when no document is current.
                            var currentDR = ((DataRowView)mATERIALDOCBindingSource.Current);
                            string lastDateTime = string.Empty;

                            if (currentDR != null)
                            {
                                lastDateTime = currentDR["MD_DATE"].ToString();
                            }

                            FbCommand cmdCheckMSTQty = new FbCommand(" SELECT MST_QTY  FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect);
                            cmdCheckMSTQty.Parameters.AddWithValue("@MST_MAT_KEY", rdr1["MDL_MAT_KEY"].ToString());
                            var rdrCheckMSTQty = cmdCheckMSTQty.ExecuteReader();
                            // The MST_QTY read here only gates the check. The available quantity
                            // actually compared comes from CalculateStockDebiting.
                            if (rdrCheckMSTQty.Read())
                            {
                                var currqty = CalculateStockDebiting(lastDateTime, rdr1["MDL_MAT_KEY"].ToString());
                                // Both sides are rounded to 3 decimals before the comparison, so
                                // 5.0004 requested against 5 available gives 5.000 > 5.000, which
                                // is false, and the line passes.
                                if (Math.Round(MtConvert.StrToFloatCC(rdr1["MDL_QTY"].ToString()), 3) > Math.Round(currqty, 3))
                                {
                                    string msg = LangSupp.Data.LoadString("Msg.MaterialStock", "Material {0} ima v skladišču zalogo {1}. Količina, ki jo razknjižujete, je: {2} zato razknjižba ni možna!");

                                    var str = string.Format(msg, rdr1["MDL_MAT_KEY"].ToString(), currqty,
                                                           MtConvert.StrToFloatCC(rdr1["MDL_QTY"].ToString()));
                                    rdrCheckMSTQty = null;
                                    MessageBoxes.ShowInfo(str);
                                    connect = null;
                                    return false;
                                }
                                else if (MtConvert.StrToFloatCC(rdr1["MDL_QTY"].ToString()) == 0)
                                {
                                    string msg = LangSupp.Data.LoadString("Msg.MaterialQty", "Material {0} ima količino 0. Zato razknjižba ni možna!");

                                    var str = string.Format(msg, rdr1["MDL_MAT_KEY"].ToString());

                                    rdrCheckMSTQty = null;
                                    MessageBoxes.ShowInfo(str);
                                    connect = null;
                                    return false;
                                }

                            }
                        }
                        rdrcnt = null;
                    }
                }
                rdr1.Close();
                // The same SELECT runs again for the posting pass, because the first reader was
                // consumed and closed during validation.
                var rdr2 = cmd1.ExecuteReader();
                bool stockUpdated = false;
                while (rdr2.Read())
                {
                    // Lines without a key are skipped here. Validation has already rejected them,
                    // so this only guards the update.
                    if (rdr2["MDL_MAT_KEY"].ToString() != "")
                    {
                        var MDL_qty = MtConvert.StrToFloatCC(rdr2["MDL_QTY"].ToString());

                        double currQty = 0;
                        double currPpu = 0;
                        MaterialHelper.GetQtyPriceFromStock(rdr2["MDL_MAT_KEY"].ToString(),
                            ref currQty, ref currPpu, connect);

                        CollectionParametersSql paramMatStock = new CollectionParametersSql();

                        // The new stock is the current stock minus the line quantity, rounded to 3
                        // decimals. For example, 10 in stock minus 2.5 debited writes 7.5.
                        double oldQtyMST = Math.Round((currQty - MDL_qty), 3);
                        paramMatStock.Add(new ParametriSql("MST_QTY", oldQtyMST));

                        SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATSTOCK SET " +
                                                       " MST_QTY = @MST_QTY " +
                                                       " WHERE MST_MAT_KEY = " + rdr2["MDL_MAT_KEY"].ToString().Quoted(),
                                                       paramMatStock, connect);
                        // The line save button is disabled once stock has been posted.
                        btnSaveLine.Enabled = false;
                        stockUpdated = true;
                    }
                }
                // The line grid is rebound and refilled so it shows the stock values after
                // posting.
                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINE);
                rdr2.Close();
                if (stockUpdated)
                    return true;
                else
                    return false;
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
                return false;
            }
        }
        private void dgvMATERIALDOCLINE_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hi = dgvMATERIALDOCLINE.HitTest(e.X, e.Y);
            if (hi.Type == DataGridViewHitTestType.None)
            {
                SaveLine();
            }
        }
        /// <summary>
        /// Returns the next free MDL_IDX for the current document: one more than the larger of the
        /// database maximum and the highest index in the grid. Rows that are only in the grid and
        /// not yet saved therefore count too. It returns 0 when no document is current and also on
        /// any error.
        /// </summary>
        private int GetLastMDL_IDX()
        {
            try
            {
                var drv = (DataRowView)mATERIALDOCBindingSource.Current;
                if (drv == null)
                    return 0;

                int LastMDL_IDX = 0;
                int CurtMDL_IDX = 0;

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                    // MAX returns null when the document has no lines. Its ToString is then "", so
                    // LastMDL_IDX stays 0.
                    using (FbCommand cmd0 = new FbCommand("SELECT MAX(MDL_IDX) as MDL_IDX FROM MATERIALDOCLINE where MDL_MD_ID = " + drv["MD_ID"], connect))
                    {
                        using (var rdr0 = cmd0.ExecuteReader())
                        {
                            if (rdr0.Read() && rdr0["MDL_IDX"].ToString() != "")
                            {
                                LastMDL_IDX = MtConvert.StrToInt(rdr0["MDL_IDX"].ToString());
                            }
                            rdr0.Close();
                        }
                    }
                    connect.Dispose();
                }

                foreach (DataGridViewRow row in dgvMATERIALDOCLINE.Rows)
                {
                    if (row.Cells["MDL_IDX"].Value != null && row.Cells["MDL_IDX"].Value.ToString() != "")
                    {
                        // Grid values are parsed as Int16, so an index outside that range throws,
                        // and the catch returns 0.
                        if (CurtMDL_IDX < Convert.ToInt16(row.Cells["MDL_IDX"].Value.ToString()))
                            CurtMDL_IDX = Convert.ToInt16(row.Cells["MDL_IDX"].Value.ToString());
                    }
                }
                // For example, a database maximum of 4 and a grid maximum of 6 gives 7. With no
                // lines anywhere it gives 1.
                if (LastMDL_IDX >= CurtMDL_IDX)
                    return LastMDL_IDX + 1;
                else
                    return CurtMDL_IDX + 1;
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
                return 0;
            }
        }
        /// <summary>
        /// Rebuilds filterStatus from the selected year tab and the selected status tab, then
        /// passes it to SetFilterForMaterialdDoc. textMD_TEXTSearch_KeyUp also calls this with null
        /// arguments to restore the base filter.
        /// </summary>
        private void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl2.SelectedIndex != -1)
            {
                // The tab caption must parse as a number. Tab "2023" gives MD_DATE > 31.12.2022
                // AND MD_DATE < 1.1.2024, with both dates formatted by DateTime.ToString.
                int tabyear = Convert.ToInt16(tabControl2.TabPages[tabControl2.SelectedIndex].Text);
                DateTime firstdate = new DateTime(tabyear - 1, 12, 31);
                DateTime secondat = new DateTime(tabyear + 1, 1, 1);
                filterStatus = " MD_TYPE=" + ((int)Global.MaterialDocTypes.udTypeDEBITING) + " AND  ( MD_DATE > '" + firstdate + "'" + " AND MD_DATE < '" + secondat + @"' )";
            }
            // When no year tab is selected, filterStatus is not reset above, so the status
            // condition is appended to whatever filterStatus already holds.
            if (tabControlFirst.SelectedIndex == 0)//vse
            {
                if (string.IsNullOrEmpty(filterStatus))
                {
                    // "1=1" works as an always-true condition, so later code can append " AND ..."
                    // without checking for an empty filter.
                    filterStatus = "1=1";
                }
                else
                {
                    filterStatus += " AND 1=1";
                }
                SetFilterForMaterialdDoc(filterStatus);
            }
            else if (tabControlFirst.SelectedIndex == 1) //neobdelani
            {
                if (string.IsNullOrEmpty(filterStatus))
                {
                    filterStatus = "MD_STATUS = 0";
                }
                else
                {
                    filterStatus += " AND MD_STATUS = 0";
                }
                SetFilterForMaterialdDoc(filterStatus);
            }
            else if (tabControlFirst.SelectedIndex == 2)
            {
                if (string.IsNullOrEmpty(filterStatus))
                {
                    filterStatus = "MD_STATUS = 1";
                }
                else
                {
                    filterStatus += " AND MD_STATUS = 1";
                }
                SetFilterForMaterialdDoc(filterStatus);
            }
        }
        /// <summary>
        /// Sets the document binding source filter directly to debiting documents inside the
        /// selected year. It then adds the status condition for tab 1 or 2 of tabControlFirst. Tab
        /// 0 adds none.
        /// </summary>
        private void tabControl2_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl2.SelectedIndex == -1)
                return;
            int tabyear = Convert.ToInt16(tabControl2.TabPages[tabControl2.SelectedIndex].Text);
            try
            {
                DateTime firstdate = new DateTime(tabyear - 1, 12, 31);
                DateTime secondat = new DateTime(tabyear + 1, 1, 1);
                mATERIALDOCBindingSource.Filter = " MD_TYPE=" + ((int)Global.MaterialDocTypes.udTypeDEBITING) +
                                                " AND  ( MD_DATE > '" + firstdate + "'" + " AND MD_DATE < '" + secondat + @"' )";
                if (tabControlFirst.SelectedIndex == 1)//neobdelani
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_STATUS = 0 ";
                }
                else if (tabControlFirst.SelectedIndex == 2)//obdelani
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_STATUS = 1 ";
                }
                // filterStatus is updated only when it already has a value. If it is "1=1", the
                // new filter is appended after it. Otherwise the new filter replaces it.
                if (!string.IsNullOrEmpty(filterStatus))
                {
                    if (filterStatus == "1=1")
                    {
                        filterStatus = filterStatus + " and " + mATERIALDOCBindingSource.Filter;
                    }
                    else
                    {
                        filterStatus = mATERIALDOCBindingSource.Filter;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Filters the second document list by the selected year and the status condition kept in
        /// filterStatus2, then refills the line grid.
        /// </summary>
        private void tabControl3_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl3.SelectedIndex == -1)
                return;
            int tabyear = Convert.ToInt16(tabControl3.TabPages[tabControl3.SelectedIndex].Text);
            try
            {
                // The position handler is detached while the filter changes and FillDgv2Line runs.
                // The finally block reattaches it even when an error is shown.
                bindingSourceMATERIALDOC.PositionChanged -= BindingSourceMATERIALDOC_PositionChanged;
                DateTime firstdate = new DateTime(tabyear - 1, 12, 31);
                DateTime secondat = new DateTime(tabyear + 1, 1, 1);
                // filterYear is stored so that tabControl4_Selected can combine it with its own
                // status condition.
                filterYear = string.Empty;
                filterYear = " ( MD_DATE > '" + firstdate + "'" + " AND MD_DATE < '" + secondat + @"' )";
                if (!string.IsNullOrEmpty(filterStatus2))
                {
                    bindingSourceMATERIALDOC.Filter = filterStatus2 + " AND " + filterYear;
                }
                else
                {
                    bindingSourceMATERIALDOC.Filter = filterYear;
                }
                FillDgv2Line(true);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                bindingSourceMATERIALDOC.PositionChanged += BindingSourceMATERIALDOC_PositionChanged;
            }
        }
        /// <summary>
        /// Maps the status tab to a condition: tab 0 gives MD_STATUS=0, tab 1 gives MD_STATUS=1,
        /// and any higher tab gives MD_STATUS IN (0,1). The result is stored in filterStatus2 and
        /// combined with filterYear.
        /// </summary>
        private void tabControl4_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                filterStatus2 = string.Empty;
                if (tabControl4.SelectedIndex <= 1)
                {
                    filterStatus2 = " MD_STATUS=" + tabControl4.SelectedIndex;
                }
                else
                {
                    filterStatus2 = " MD_STATUS IN (0,1)";
                }
                if (!string.IsNullOrEmpty(filterYear))
                {
                    bindingSourceMATERIALDOC.Filter = filterYear + " AND " + filterStatus2;
                }
                else
                {
                    bindingSourceMATERIALDOC.Filter = filterStatus2;
                }
                // The position handler is called directly with null arguments so the dependent
                // view updates for the new filter.
                BindingSourceMATERIALDOC_PositionChanged(null, null);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }
        /// <summary>
        /// With preview false the report is always shown. With preview true, holding Ctrl opens the
        /// report designer instead. The button passes true.
        /// </summary>
        private void Print(bool preview = true)
        {
            try
            {
                // Nothing is shown unless Prepare has loaded the data sources.
                if (Prepare())
                {
                    if (!preview)
                    {
                        report1.Show();
                    }
                    else
                    {
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            report1.Design();
                        }
                        else
                        {
                            report1.Show();
                        }
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
        /// <summary>
        /// Chooses a report file by interface language, loads it if it exists, and registers three
        /// data sources: OrderData, CompanyData and Title. It returns false when no line is current
        /// or when a data helper sets the Error field.
        /// </summary>
        private bool Prepare()
        {
            try
            {
                var FileName = string.Empty;
                string reportname = LangSupp.Data.LoadString("FormDebiting.ReportName", "Razknjižba");

                if (Global.Params.Language == Languages.Slovenski)
                {
                    FileName = Path.Combine(Global.Params.FrxPath, "Razknjizba.frx");
                }
                else if (Global.Params.Language == Languages.Deutsch)
                {
                    FileName = Path.Combine(Global.Params.FrxPath, "Abbuchung.frx");
                }
                else if (Global.Params.Language == Languages.Hrvatski)
                {
                    FileName = Path.Combine(Global.Params.FrxPath, "Razduzenje.frx");
                }
                // On one specific machine name the language choice is overridden with a fixed
                // report file.
                if (Environment.MachineName == "dev-workstation.example")
                {
                    FileName = Path.Combine(Global.Params.FrxPath, "Debiting.frx");
                }

                // If the file is missing, or the language matched none of the branches, nothing is
                // loaded here and report1 keeps whatever it already held.
                if (File.Exists(FileName))
                {
                    report1.Load(FileName);
                }

                if (mATERIALDOCLINEBindingSource.Current == null)
                    return false;
                // The document id comes from the current line's MDL_MD_ID, so printing needs a
                // selected line, not only a selected document.
                var table = PrintMaterials.GetOrderData(MtConvert.StrToInt(((DataRowView)mATERIALDOCLINEBindingSource.Current).Row["MDL_MD_ID"].ToString()), ref Error);
                if (Error)
                {
                    return false;
                }
                report1.RegisterData(table, "OrderData");
                report1.GetDataSource("OrderData").Enabled = true;

                var tableC = PrintMaterials.GetCompanyData(ref Error);
                if (Error)
                {
                    return false;
                }
                report1.RegisterData(tableC, "CompanyData");
                report1.GetDataSource("CompanyData").Enabled = true;

                // Title is a one-row, one-column table that holds the localized report name for
                // the report to display.
                DataTable tblReportName = new DataTable();
                tblReportName.Columns.Add("REPORT_NAME", Type.GetType("System.String"));

                DataRow drReportName = tblReportName.NewRow();
                drReportName["REPORT_NAME"] = reportname;
                tblReportName.Rows.Add(drReportName);

                report1.RegisterData(tblReportName, "Title");
                report1.GetDataSource("Title").Enabled = true;

                return true;
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
                return false;
            }
        }
        private void dgvMATERIALDOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteMaterialDoc();
            }
        }
        /// <summary>
        /// Asks whether to save when the save button is enabled. Yes saves and cancels the close if
        /// the save did not succeed. No closes without saving. Cancel keeps the form open.
        /// </summary>
        private void FormDebiting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // skipClosePrompt set before Close() prevents this prompt from showing a second time in the
            // nested close.
            if (!skipClosePrompt && btnSave.Enabled)
            {
                DialogResult result;
                result = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                if (result == DialogResult.Yes)
                {
                    bool tmp;
                    SaveData(false, out tmp);
                    // A failed save keeps the save button enabled and the form open.
                    if (btnSave.Enabled)
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.No)
                {
                    // The flag is set before the nested Close so that call closes without asking
                    // again.
                    skipClosePrompt = true;
                    Close();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Rewrites MDL_IDX of the current document's lines to consecutive numbers starting at 1.
        /// For example, indexes 1, 3, 7 become 1, 2, 3. It first looks up each grid row's MDL_ID by
        /// its index, then updates by MDL_ID, so changing the indexes does not affect the lookup.
        /// Finally it reloads the lines.
        /// </summary>
        private void Renumber()
        {
            try
            {
                DataRowView dr = (DataRowView)mATERIALDOCBindingSource.Current;
                FbConnection connect = new FbConnection(Global.DB.ConnectionString);
                connect.Open();
                FbCommand cmd = null;
                FbDataReader dr1 = null;
                int MDL_ID = 0;
                Dictionary<int, int> ListMDL_ID = new Dictionary<int, int>();
                foreach (DataGridViewRow row in dgvMATERIALDOCLINE.Rows)
                {
                    if (row.Cells["MDL_IDX"].Value != null && row.Cells["MDL_IDX"].Value.ToString() != "")
                    {
                        cmd = new FbCommand(" SELECT MDL_ID " +
                                            " FROM MATERIALDOCLINE" +
                                            " WHERE MDL_IDX = @MDL_IDX" +
                                            " AND " +
                                            " MDL_MD_ID = " + dr["MD_ID"]
                                          , connect);
                        cmd.Parameters.AddWithValue("@MDL_IDX", row.Cells["MDL_IDX"].Value.ToString());
                        dr1 = cmd.ExecuteReader();
                        // If no database row matches, MDL_ID keeps the value from the previous
                        // row, or 0 for the first row.
                        if (dr1.Read())
                        {
                            MDL_ID = MtConvert.StrToInt(dr1["MDL_ID"].ToString());
                        }
                        ListMDL_ID.Add(MDL_ID, MtConvert.StrToInt(row.Cells["MDL_IDX"].Value.ToString()));
                    }
                }
                // The new numbers are assigned in the order in which the dictionary enumerates its
                // entries.
                int j = 1;
                foreach (KeyValuePair<int, int> kvp in ListMDL_ID)
                {
                    SqlFunc.ExecuteCmdSql(" UPDATE MATERIALDOCLINE SET MDL_IDX = "
                                                   + j + "  WHERE MDL_ID = " + kvp.Key);
                    j++;
                }
                if (dr1 != null)
                    dr1.Close();
                cmd = null;
                connect.Dispose();
                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINE);
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
        /// <summary>
        /// Up or Down moves focus into the document grid at the remembered row. Any other key
        /// searches for the first MD_KEY that starts with the typed text, ignoring case, and
        /// selects and scrolls to it.
        /// </summary>
        private void textMD_KEY_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dgvMATERIALDOC.Focus();
                    dgvMATERIALDOC.CurrentCell = dgvMATERIALDOC["MD_KEY", DatGrid.RowInd];
                }
                else
                {
                    int len = textMD_KEY.Text.Trim().Length;
                    int row = 0;

                    foreach (DataGridViewRow rows in dgvMATERIALDOC.Rows)
                    {
                        // The row counter advances only for rows that have a key, so rows with a
                        // null key are not counted.
                        if (rows.Cells["MD_KEY"].Value != null)
                        {
                            // Keys shorter than the typed text cannot match and are skipped
                            // without being deselected.
                            if (rows.Cells["MD_KEY"].Value.ToString().Trim().Length >= len)
                            {
                                if (rows.Cells["MD_KEY"].Value.ToString().ToUpper().Substring(0, len) == textMD_KEY.Text.Trim().ToUpper())
                                {

                                    dgvMATERIALDOC.Rows[row].Selected = true;

                                    dgvMATERIALDOC.FirstDisplayedScrollingRowIndex = row;
                                    DatGrid.RowInd = row;
                                    break;
                                }
                                else
                                {
                                    dgvMATERIALDOC.Rows[row].Selected = false;
                                }
                            }

                            row++;
                        }
                    }

                    // The binding source follows the match. If nothing matches, row ends at the
                    // number of rows that have a key.
                    mATERIALDOCBindingSource.Position = row;
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
        /// <summary>
        /// Typing in the document grid moves focus to the search box and starts it with the typed
        /// character, with the caret after it. Enter and Escape are left to the grid.
        /// </summary>
        private void dgvMATERIALDOC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
                return;

            textMD_KEY.Focus();
            textMD_KEY.Text = e.KeyChar.ToString();
            textMD_KEY.SelectionStart = 1;
            e.Handled = true;
        }
        /// <summary>
        /// A click on the date field counts as an edit and enables saving.
        /// </summary>
        private void textMD_DATE_MouseDown(object sender, MouseEventArgs e)
        {
            btnSave.Enabled = true;
        }

        private void textMD_TEXTSearch_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                tabControlFirst_Selected(null, null);
                if (!string.IsNullOrEmpty(textMD_TEXTSearch.Text.Trim()))
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_TEXT LIKE '%" + textMD_TEXTSearch.Text.Replace("'", "''") + "%'";
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
        /// <summary>
        /// Runs for each line row as it paints. A fixed set of columns always gets a light gray
        /// background. While the document is unprocessed, the row turns red when its quantity
        /// exceeds the stock quantity and white otherwise.
        /// </summary>
        private void dgvMATERIALDOCLINE_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            double sumqtyML = 0;
            double sumqtyMST = 0;
            var drv = (DataRowView)mATERIALDOCBindingSource.Current;
            try
            {
                if (drv != null)
                {
                    // These cell styles take precedence over the row's default style, so the gray
                    // cells stay gray on red rows.
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_IDX"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MST_QTY"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MAT_DESC"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_PRICE_DISC"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_VALUE"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_MAT_O_UN"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_DATE"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_KONTO"].Style.BackColor = System.Drawing.Color.LightGray;
                    dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MAT_KEY2"].Style.BackColor = System.Drawing.Color.LightGray;

                    if (drv["MD_STATUS"].ToString() == "0")
                    {
                        if (dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_QTY"].Value != null)
                        {
                            sumqtyML = MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MDL_QTY"].Value.ToString());
                            sumqtyML = Math.Round(sumqtyML, 3);
                        }
                        if (dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MST_QTY"].Value != null)
                        {
                            sumqtyMST = ConvertToDouble(dgvMATERIALDOCLINE.Rows[e.RowIndex].Cells["MST_QTY"].Value.ToString());
                            sumqtyMST = Math.Round(sumqtyMST, 3);
                        }
                        // Both quantities are rounded to 3 decimals before the comparison. For
                        // example, 3.0004 against 3 compares 3.000 with 3.000, and the row stays
                        // white.
                        if (sumqtyML > sumqtyMST)
                        {
                            dgvMATERIALDOCLINE.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            dgvMATERIALDOCLINE.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                        }
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
        /// <summary>
        /// Reacts to a right click inside the execute button's bounds, which are tested in the
        /// panel's coordinates. For a processed document (MD_STATUS 1), after a confirmation and a
        /// password, it saves the line, calls InsertToMatStockAdd, resets the status to 0, reloads
        /// the lists and reselects the document.
        /// </summary>
        private void panel2_MouseClick(object sender, MouseEventArgs e)
        {

            if (btnExecute.Bounds.Contains(e.Location))
            {
                var drv = (DataRowView)mATERIALDOCBindingSource.Current;
                if (drv != null)
                {
                    if (drv["MD_STATUS"].ToString() == "1" && e.Button == MouseButtons.Right)
                    {
                        DialogResult resbtn;

                        resbtn = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.StornoDebiting", "Želite stornirati razknjižbo?"), false);
                        if (resbtn == DialogResult.Yes)
                        {
                            string InputMessage = "";
                            DialogResult resultpwd = InputBoxPassword.Show(this,
                                                    LangSupp.Data.LoadString("Msg.Password", "Geslo"),
                                                    LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"),
                                                    ref InputMessage,
                                                    false);
                            if (resultpwd == DialogResult.OK)
                            {
                                // The entered text is lowercased before the comparison, so letter
                                // case in the input does not matter.
                                InputMessage = InputMessage.ToLower();
                                if (InputMessage != "your-password-here")
                                {
                                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.WrongPassword", "Vnešeno geslo je napačno!"));
                                    return;
                                }
                                SaveLine();

                                var OldMDIndex = 0;
                                OldMDIndex = mATERIALDOCBindingSource.Position;
                                InsertToMatStockAdd(drv["MD_ID"].ToString());
                                // The key is saved before the reload, because the reload replaces
                                // the rows behind drv.
                                string MDKey = drv["MD_KEY"].ToString();
                                SqlFunc.ExecuteCmdSql("UPDATE MATERIALDOC SET MD_STATUS = 0 WHERE MD_ID = " + drv["MD_ID"]);
                                // The reload uses the key-filtered query when showFromMatStock is
                                // set, and the full list of debiting documents otherwise.
                                if (showFromMatStock)
                                {
                                    mATERIALDOCTableAdapter.FillByTypeMdKey(this.dsMaterials.MATERIALDOC,
                                        Convert.ToInt32(Global.MaterialDocTypes.udTypeDEBITING), mdKey);
                                    mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMaterialsMdKey(dsMaterials.MATERIALDOCLINE, Convert.ToInt32(Global.MaterialDocTypes.udTypeDEBITING), mdKey);
                                }
                                else
                                {
                                    mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC,
                                        Convert.ToInt32(Global.MaterialDocTypes.udTypeDEBITING));
                                    mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINE);
                                }

                                // On the processed-documents tab the document now has status 0.
                                // The filter is therefore switched to status-0 debiting documents
                                // so the document can still be found by key.
                                if (tabControlFirst.SelectedIndex == 2)
                                {
                                    BindingSource bsTemp = new BindingSource();
                                    // bsTemp is assigned mATERIALDOCBindingSource itself, so the
                                    // filter is set on the main binding source. Find returns -1 if
                                    // the key is not found.
                                    bsTemp = mATERIALDOCBindingSource;
                                    bsTemp.Filter = " MD_TYPE = " + Convert.ToInt32(Global.MaterialDocTypes.udTypeDEBITING) + " and MD_STATUS = 0 ";
                                    OldMDIndex = bsTemp.Find("MD_KEY", MDKey);
                                }

                                mATERIALDOCBindingSource.Position = OldMDIndex;

                                BtnExecuteDisable();

                                var drvMATERIALDOC = (DataRowView)mATERIALDOCBindingSource.Current;
                                // The stock view is recalculated for the restored document's date.
                                CalculateStockDebiting(drvMATERIALDOC["MD_DATE"].ToString());

                                btnSaveLine.Enabled = false;

                            }

                        }
                    }
                }
            }
        }
    }
}
