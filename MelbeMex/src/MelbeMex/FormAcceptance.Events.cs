/*
 * Drives the supplier acceptance form, where a header grid of material documents is bound through
 * mATERIALDOCBindingSource and a line grid through mATERIALDOCLINEBindingSource. The handlers
 * commit and reload data, filter the header list by a year tab and a status tab, and keep a
 * running total. They also lock or unlock editing per document status and print through report1.
 * Some helpers open their own Firebird connections to find line indexes, supplier prices and the
 * company currency, and to renumber lines. Several pieces of state are shared across handlers: the
 * filterStatus string built by the tab handlers, btnSave.Enabled used as the unsaved-changes flag,
 * skipClosePrompt for closing, and DatGrid.RowInd for keyboard search.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
namespace MelbeMex
{
    public partial class FormAcceptance : Form
    {
        /// <summary>
        /// A click on an empty area of the line grid (hit test type None) commits pending work. It
        /// saves the current line when a cell is current, then, while btnSave is enabled, writes
        /// all tables and reloads the headers. Afterwards it puts back the header position, the
        /// line position and the current cell so the user stays where they were.
        /// </summary>
        private void dgvMATERIALDOCLINE_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = dgvMATERIALDOCLINE.HitTest(e.X, e.Y);

                if (hitTestInfo.Type == DataGridViewHitTestType.None)
                {
                    // These default to 0, so when no cell was current the restore below lands on
                    // the first cell and first line.
                    int col = 0;
                    int row = 0;

                    int ixLine = 0;

                    if (dgvMATERIALDOCLINE.CurrentCell != null)
                    {
                        col = dgvMATERIALDOCLINE.CurrentCell.ColumnIndex;
                        row = dgvMATERIALDOCLINE.CurrentCell.RowIndex;
                        DataRowView drV = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                        ixLine = mATERIALDOCLINEBindingSource.Position;

                        // The line is saved before the header block so its edits are already in
                        // the dataset when UpdateAll writes it.
                        SaveLine();
                    }

                    if (btnSave.Enabled)
                    {
                        DataRowView drV = (DataRowView)mATERIALDOCBindingSource.Current;
                        int ix = mATERIALDOCBindingSource.Position;

                        // The order matters: Validate commits the control being edited, EndEdit
                        // pushes the binding source's pending edit into the row, UpdateAll writes
                        // the dataset, and only then is the table refilled.
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(this.dsMaterials);

                        // Refilling replaces the header rows and moves the positions, which is why
                        // ix, ixLine, col and row were captured beforehand.
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(dsMaterials.MATERIALDOC);

                        mATERIALDOCBindingSource.Position = ix;
                        mATERIALDOCLINEBindingSource.Position = ixLine;
                        dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[col, row];
                        // Clearing btnSave marks the form as having no unsaved changes; the
                        // closing prompt tests this flag.
                        btnSave.Enabled = false;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Returns the next free line index for the current header. It takes the larger of the
        /// database MAX(MDL_IDX) for that MD_ID and the largest MDL_IDX shown in the line grid, so
        /// lines that exist only in the grid are counted too, and adds one. For example, a database
        /// max of 4 and a grid max of 6 give 7. It returns 0 when there is no current header or
        /// when an error was shown.
        /// </summary>
        private int GetLastMDL_IDX()
        {
            try
            {
                DataRowView drV = (DataRowView)mATERIALDOCBindingSource.Current;

                if (drV == null)
                {
                    return 0;
                }

                int recMax = 0;
                int maxInGrid = 0;

                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    String cmdString = "SELECT MAX(MDL_IDX) as MDL_IDX FROM MATERIALDOCLINE where MDL_MD_ID = " + drV["MD_ID"];

                    using (var cmdRec = new FbCommand(cmdString, conn))

                    using (FbDataReader rec = cmdRec.ExecuteReader())
                    {
                        // MAX over no rows yields one row holding NULL, whose ToString is empty,
                        // so recMax stays 0 and the first line of a new document gets 1.
                        if (rec.Read() && rec["MDL_IDX"].ToString() != "")
                        {
                            recMax = MtConvert.StrToInt(rec["MDL_IDX"].ToString());
                        }

                        rec.Close();
                    }
                    conn.Dispose();
                }

                foreach (DataGridViewRow r in dgvMATERIALDOCLINE.Rows)
                {
                    // Cells that are null or empty, such as the grid's new-row placeholder, are
                    // skipped; values are parsed as Int16.
                    if (r.Cells["MDL_IDX"].Value != null && r.Cells["MDL_IDX"].Value.ToString() != "" && maxInGrid < Convert.ToInt16(r.Cells["MDL_IDX"].Value.ToString()))
                    {
                        maxInGrid = Convert.ToInt16(r.Cells["MDL_IDX"].Value.ToString());
                    }
                }

                // When both maxima are equal, either branch gives the same result.
                if (recMax >= maxInGrid)
                {
                    return recMax + 1;
                }
                else
                {
                    return maxInGrid + 1;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds filterStatus from the selected year tab and status tab and applies it through
        /// SetFilterForMaterialdDoc. Status tab 0 adds only the always-true "1=1", while tabs 1, 2
        /// and 3 add an MD_STATUS clause for Prepared, Acceptanced or Liquidate. The handler reads
        /// only control state, never sender or e, so textMD_TEXTSearch_KeyUp calls it with nulls.
        /// </summary>
        private void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (tabControl2.SelectedIndex != -1)
                {
                    // The year tab's caption must parse as a number; otherwise Convert throws a
                    // FormatException, which the catch below shows.
                    int year = Convert.ToInt16(tabControl2.TabPages[tabControl2.SelectedIndex].Text);
                    // The window is open at both ends: for the tab "2023" it keeps MD_DATE >
                    // 2022-12-31 00:00 and < 2024-01-01 00:00. The dates go into the filter text
                    // through DateTime's current-culture ToString.
                    DateTime fromDate = new DateTime(year - 1, 12, 31, 0, 0, 0);
                    DateTime toDate = new DateTime(year + 1, 1, 1, 0, 0, 0);
                    filterStatus = " MD_TYPE=" + (int)DoType.Acceptance2 + " AND  ( MD_DATE > '" + fromDate + "' AND MD_DATE < '" + toDate + "' )";
                }

                // With no year tab selected, filterStatus keeps its earlier content and the status
                // clause is appended to it.
                if (tabControlFirst.SelectedIndex == 0)
                {
                    if (string.IsNullOrEmpty(filterStatus))
                    {
                        // "1=1" acts as an always-true start so later code can join further
                        // clauses with AND.
                        filterStatus = "1=1";
                    }
                    else
                    {
                        filterStatus += " AND 1=1";
                    }

                    SetFilterForMaterialdDoc(filterStatus);
                }
                else if (tabControlFirst.SelectedIndex == 1)
                {
                    if (string.IsNullOrEmpty(filterStatus))
                    {
                        filterStatus = "MD_STATUS = " + ((int)AcceptanceIntab.Prepared).ToString();
                    }
                    else
                    {
                        filterStatus += " AND MD_STATUS = " + ((int)AcceptanceIntab.Prepared).ToString();
                    }

                    SetFilterForMaterialdDoc(filterStatus);
                }
                else if (tabControlFirst.SelectedIndex == 2)
                {
                    if (string.IsNullOrEmpty(filterStatus))
                    {
                        filterStatus = "MD_STATUS = " + ((int)AcceptanceIntab.Acceptanced).ToString();
                    }
                    else
                    {
                        filterStatus += " AND MD_STATUS = " + ((int)AcceptanceIntab.Acceptanced).ToString();
                    }

                    SetFilterForMaterialdDoc(filterStatus);
                }
                else if (tabControlFirst.SelectedIndex == 3)
                {
                    if (string.IsNullOrEmpty(filterStatus))
                    {
                        filterStatus = "MD_STATUS = " + ((int)AcceptanceIntab.Liquidate).ToString();
                    }
                    else
                    {
                        filterStatus += " AND MD_STATUS = " + ((int)AcceptanceIntab.Liquidate).ToString();
                    }

                    SetFilterForMaterialdDoc(filterStatus);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Handles a change of year tab by writing the binding source filter directly. The filter
        /// is the Acceptance2 type plus the year window, with a status clause added for status tabs
        /// 1 to 3; tab 0 adds none. It then brings filterStatus in line: exactly "1=1" gets the new
        /// filter appended, any other non-empty value is replaced by it, and an empty value stays
        /// empty.
        /// </summary>
        private void tabControl2_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl2.SelectedIndex == -1)
            {
                return;
            }

            int year = Convert.ToInt16(tabControl2.TabPages[tabControl2.SelectedIndex].Text);
            try
            {
                DateTime fromDate = new DateTime(year - 1, 12, 31, 0, 0, 0);
                DateTime toDate = new DateTime(year + 1, 1, 1, 0, 0, 0);

                mATERIALDOCBindingSource.Filter = null;
                // The window has the same exclusive bounds as in tabControlFirst_Selected, e.g.
                // tab "2023" keeps dates after 2022-12-31 00:00 and before 2024-01-01 00:00.
                mATERIALDOCBindingSource.Filter = " MD_TYPE=" + (int)DoType.Acceptance2 + " AND  ( MD_DATE > '" + fromDate + "' AND MD_DATE < '" + toDate + "' )";

                if (tabControlFirst.SelectedIndex == 1)
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_STATUS = " + ((int)AcceptanceIntab.Prepared).ToString() + " ";
                }
                else if (tabControlFirst.SelectedIndex == 2)
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_STATUS = " + ((int)AcceptanceIntab.Acceptanced).ToString() + " ";
                }
                else if (tabControlFirst.SelectedIndex == 3)
                {
                    mATERIALDOCBindingSource.Filter = mATERIALDOCBindingSource.Filter + " AND MD_STATUS = " + ((int)AcceptanceIntab.Liquidate).ToString() + " ";
                }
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
        /// Opens the supplier lookup after putting the current trimmed supplier key into
        /// CellValue2.Value2. When a key comes back it fills the key and name, shows the import
        /// button only when the supplier's import delivery type is non-zero, and moves focus to the
        /// delivery field.
        /// </summary>
        private void textMD_SUPP_Click(object sender, EventArgs e)
        {
            try
            {
                CellValue2.Value2 = textMD_SUPP.Text.Trim();

                using (FormLookup fm = new FormLookup(LookupTypes.LookupSuppliers))
                {
                    fm.ShowDialog();
                    if (!string.IsNullOrEmpty(fm.KeyValue))
                    {
                        textMD_SUPP.Text = fm.KeyValue;
                        lblSuppName.Text = fm.Description;
                        btnImport.Visible = !(SUPPLIERS.GetImportDeliveryType(textMD_SUPP.Text) == 0);
                        textMD_DELIVERY.Focus();
                    }

                    // The form is marked as changed even when the lookup returned no key.
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The Delete key removes the current line through DeleteMaterialDocLine; other keys are
        /// ignored.
        /// </summary>
        private void dgvMATERIALDOCLINE_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DeleteMaterialDocLine();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The print button always asks for preview, so Ctrl held while clicking opens the
        /// designer.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        /// <summary>
        /// Prepares the report and then opens it. With preview false it shows the report; with
        /// preview true and exactly Ctrl held, where Ctrl+Shift does not count, it opens the report
        /// designer; otherwise it also shows it. Nothing opens when Prepare returns false.
        /// </summary>
        private void Print(bool preview)
        {
            try
            {
                if (Prepare())
                {
                    if (!preview)
                    {
                        report1.Show();
                    }
                    else if (ModifierKeys == Keys.Control)
                    {
                        report1.Design();
                    }
                    else
                    {
                        report1.Show();
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Loads the report template and registers three data sources: OrderData for the document
        /// of the current line, CompanyData, and a one-row Title table. It returns true only when
        /// every step succeeded. It returns false when there is no current line, when a
        /// PrintMaterials call sets Error, or when an exception was shown.
        /// </summary>
        private bool Prepare()
        {
            try
            {
                string rptName = string.Empty;
                string rptTitle = LangSupp.Data.LoadString("FormAcceptance.ReportName", "Prevzemnica");

                // The template file is chosen by the interface language; for any other language
                // rptName stays empty, File.Exists is false, and Load is skipped, leaving whatever
                // report1 already holds.
                if (Global.Params.Language == Languages.Slovenski)
                {
                    rptName = Path.Combine(Global.Params.FrxPath, "Prevzemnica.frx");
                }
                else if (Global.Params.Language == Languages.Deutsch)
                {
                    rptName = Path.Combine(Global.Params.FrxPath, "Übernahmebestät.frx");
                }
                else if (Global.Params.Language == Languages.Hrvatski)
                {
                    rptName = Path.Combine(Global.Params.FrxPath, "Primka.frx");
                }

                // On the one machine with this fixed name, a separate template file replaces the
                // language-specific one.
                if (Environment.MachineName == "DEV-WORKSTATION")
                {
                    rptName = Path.Combine(Global.Params.FrxPath, "Acceptance.frx");
                }

                if (File.Exists(rptName))
                {
                    report1.Load(rptName);
                }

                // The document id is taken from the current line's MDL_MD_ID, so a header with no
                // lines cannot be printed.
                if (mATERIALDOCLINEBindingSource.Current == null)
                {
                    return false;
                }

                // Error is a field passed by ref and tested after each call, so a failure in
                // either data call stops preparation before the report is shown.
                DataTable dt = PrintMaterials.GetOrderDataAcc(MtConvert.StrToInt(((DataRowView)mATERIALDOCLINEBindingSource.Current).Row["MDL_MD_ID"].ToString()), ref Error);
                if (Error)
                {
                    return false;
                }

                report1.RegisterData(dt, "OrderData");
                report1.GetDataSource("OrderData").Enabled = true;

                dt = PrintMaterials.GetCompanyData(ref Error);
                if (Error)
                {
                    return false;
                }

                report1.RegisterData(dt, "CompanyData");
                report1.GetDataSource("CompanyData").Enabled = true;

                // The title goes to the report as a table with one REPORT_NAME column and one row
                // holding the localized title.
                DataTable TitleTable = new DataTable();
                TitleTable.Columns.Add("REPORT_NAME", Type.GetType("System.String"));
                DataRow drTitle = TitleTable.NewRow();
                drTitle["REPORT_NAME"] = rptTitle;
                TitleTable.Rows.Add(drTitle);

                report1.RegisterData(TitleTable, "Title");
                report1.GetDataSource("Title").Enabled = true;

                return true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// The Delete key on the header grid deletes the current document through
        /// DeleteMaterialDoc.
        /// </summary>
        private void dgvMATERIALDOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteMaterialDoc();
            }
        }

        /// <summary>
        /// Reads the price and four discounts for a supplier and material pair from MATSUPP into
        /// the ref parameters; with no matching row they keep the caller's values. It also sets
        /// matSupp.recordCount to the number of matching rows. matSupp.MS_SUPP_NR is cleared on
        /// every call and filled only when exactly one row matches. When several rows match, the
        /// first row read supplies the values.
        /// </summary>
        private void GetDataFromMatSupp(string MS_SUPP_KEY, string msMatKey, ref double MS_PRICE, ref double MS_DISCOUNT, ref double MS_DISCOUNT2, ref double MS_DISCOUNT3, ref double MS_DISCOUNT4)
        {
            try
            {
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    // The count builds its condition from Quoted() strings, while the SELECT below
                    // binds parameters; null keys become empty strings for the SELECT.
                    matSupp.recordCount = Data.Count(MATSUPP.TableName, conn, MATSUPP.MS_SUPP_KEY + " = " + MS_SUPP_KEY.Quoted() + " AND " + MATSUPP.MS_MAT_KEY + " = " + msMatKey.Quoted(), null);

                    String cmdString = " SELECT MS_PRICE,MS_DISCOUNT,MS_DISCOUNT_2,MS_DISCOUNT_3,MS_DISCOUNT_4, MS_SUPP_NR " +
                                            " FROM MATSUPP " +
                                            " WHERE MS_SUPP_KEY = @MS_SUPP_KEY" +
                                            " AND MS_MAT_KEY = @MS_MAT_KEY";

                    using (var cmdRec = new FbCommand(cmdString, conn))
                    {
                        cmdRec.Parameters.AddWithValue("@MS_SUPP_KEY", MS_SUPP_KEY ?? string.Empty);
                        cmdRec.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey ?? string.Empty);

                        using (FbDataReader readerRec = cmdRec.ExecuteReader())
                        {
                            matSupp.MS_SUPP_NR = string.Empty;

                            if (readerRec.Read())
                            {
                                // Each column goes through its string form; a database NULL
                                // becomes an empty string before StrToFloatCC converts it.
                                MS_PRICE = MtConvert.StrToFloatCC(readerRec["MS_PRICE"].ToString());
                                MS_DISCOUNT = MtConvert.StrToFloatCC(readerRec["MS_DISCOUNT"].ToString());
                                MS_DISCOUNT2 = MtConvert.StrToFloatCC(readerRec["MS_DISCOUNT_2"].ToString());
                                MS_DISCOUNT3 = MtConvert.StrToFloatCC(readerRec["MS_DISCOUNT_3"].ToString());
                                MS_DISCOUNT4 = MtConvert.StrToFloatCC(readerRec["MS_DISCOUNT_4"].ToString());

                                if (matSupp.recordCount == 1)
                                {
                                    matSupp.MS_SUPP_NR = readerRec["MS_SUPP_NR"].ToString();
                                }
                            }
                            readerRec.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Writes one value to the MATSUPP rows matching the supplier and material keys, with
        /// typePrice choosing the column: price or one of four discounts. A TypePrice outside these
        /// five cases runs no update. matSuppNr is bound to MS_SUPP_KEY, and null keys become empty
        /// strings.
        /// </summary>
        private void UpdateMatSupp(string matSuppNr, string msMatKey, double Value, TypePrice typePrice)
        {
            try
            {
                CollectionParametersSql parameters = new CollectionParametersSql();
                parameters.Add(new ParametriSql(MATSUPP.MS_SUPP_KEY, matSuppNr ?? string.Empty));
                parameters.Add(new ParametriSql(MATSUPP.MS_MAT_KEY, msMatKey ?? string.Empty));
                if (typePrice == TypePrice.Price)
                {
                    parameters.Add(new ParametriSql(MATSUPP.MS_PRICE, Value));
                    SqlFunc.ExecuteCmdSql("UPDATE MATSUPP SET MS_PRICE = @MS_PRICE WHERE MS_SUPP_KEY = @MS_SUPP_KEY AND MS_MAT_KEY = @MS_MAT_KEY", parameters, false);
                }
                else if (typePrice == TypePrice.Discount1)
                {
                    parameters.Add(new ParametriSql(MATSUPP.MS_DISCOUNT, Value));
                    SqlFunc.ExecuteCmdSql("UPDATE MATSUPP SET MS_DISCOUNT = @MS_DISCOUNT WHERE MS_SUPP_KEY = @MS_SUPP_KEY AND MS_MAT_KEY = @MS_MAT_KEY", parameters, false);
                }
                else if (typePrice == TypePrice.Discount2)
                {
                    parameters.Add(new ParametriSql(MATSUPP.MS_DISCOUNT_2, Value));
                    SqlFunc.ExecuteCmdSql("UPDATE MATSUPP SET MS_DISCOUNT_2 = @MS_DISCOUNT_2 WHERE MS_SUPP_KEY = @MS_SUPP_KEY AND MS_MAT_KEY = @MS_MAT_KEY", parameters, false);
                }
                else if (typePrice == TypePrice.Discount3)
                {
                    parameters.Add(new ParametriSql(MATSUPP.MS_DISCOUNT_3, Value));
                    SqlFunc.ExecuteCmdSql("UPDATE MATSUPP SET MS_DISCOUNT_3 = @MS_DISCOUNT_3 WHERE MS_SUPP_KEY = @MS_SUPP_KEY AND MS_MAT_KEY = @MS_MAT_KEY", parameters, false);
                }
                else if (typePrice == TypePrice.Discount4)
                {
                    parameters.Add(new ParametriSql(MATSUPP.MS_DISCOUNT_4, Value));
                    SqlFunc.ExecuteCmdSql("UPDATE MATSUPP SET MS_DISCOUNT_4 = @MS_DISCOUNT_4 WHERE MS_SUPP_KEY = @MS_SUPP_KEY AND MS_MAT_KEY = @MS_MAT_KEY", parameters, false);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A mouse press on a date field marks the form as changed only when CheckHeaderStatus
        /// returns false; the two handlers below do the same for their fields.
        /// </summary>
        private void textMD_DEL_DATE_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CheckHeaderStatus())
            {
                btnSave.Enabled = true;
            }
        }

        private void textMD_DATE_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CheckHeaderStatus())
            {
                btnSave.Enabled = true;
            }
        }

        private void textMD_DOFA_DATE_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CheckHeaderStatus())
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Every change to the costs text recomputes the displayed total.
        /// </summary>
        private void textMD_COSTS_TextChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        /// <summary>
        /// Shows the sum of every non-empty MDL_VALUE cell in the line grid plus the costs field,
        /// formatted N2 in the current culture and followed by the company currency label. For
        /// example, lines of 100.5 and 20 with costs of 5 give "125.50" followed by the currency.
        /// </summary>
        private void CalculateTotal()
        {
            try
            {
                double d = 0;
                // Over a copy: reading a shared row's cells unshares it, which under Mono
                // changes the collection being enumerated.
                foreach (DataGridViewRow r in dgvMATERIALDOCLINE.Rows.Cast<DataGridViewRow>().ToList())
                {
                    if (r.Cells["MDL_VALUE"].Value != null && r.Cells["MDL_VALUE"].Value.ToString() != "")
                    {
                        d = d + MtConvert.StrToFloatCC(r.Cells["MDL_VALUE"].Value.ToString());
                    }
                }

                lblTotal.Text = string.Format("{0:N2}", double.Parse(Convert.ToString(MtConvert.StrToFloatCC(textMD_COSTS.Text.Trim()) + d))) + " " + lblCompanyCurrency.Text;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The displayed total is recomputed whenever a different header becomes current.
        /// </summary>
        private void mATERIALDOCBindingSource_PositionChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        /// <summary>
        /// Returns COMP_CURRENCY from the first row the COMPANY query yields, or an empty string
        /// when there is no row or an error was shown.
        /// </summary>
        private string GetCurrenyFromCompany()
        {
            string Result = string.Empty;

            try
            {
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (var cmdRec = new FbCommand("SELECT " + COMPANY.COMP_CURRENCY + " FROM " + COMPANY.TableName, conn))
                    using (FbDataReader readerRec = cmdRec.ExecuteReader())
                    {
                        if (readerRec.Read())
                        {
                            Result = readerRec["COMP_CURRENCY"].ToString();
                        }
                        readerRec.Close();
                    }
                    conn.Dispose();
                }
                return Result;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        /// <summary>
        /// Colours a header row before it is painted: red for Prepared and yellow for Acceptanced.
        /// Rows with any other status keep the BackColor their style already has.
        /// </summary>
        private void dgvMATERIALDOC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                if (MtConvert.StrToInt(dgvMATERIALDOC.Rows[e.RowIndex].Cells["MD_STATUS"].Value.ToString()) == (int)AcceptanceIntab.Prepared)
                {
                    dgvMATERIALDOC.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Red;
                }

                if (MtConvert.StrToInt(dgvMATERIALDOC.Rows[e.RowIndex].Cells["MD_STATUS"].Value.ToString()) == (int)AcceptanceIntab.Acceptanced)
                {
                    dgvMATERIALDOC.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Unlocks the form for a document still being prepared. Header fields, new lines, execute,
        /// save line, delete line and import are all enabled, and every listed line column becomes
        /// writable. Only the liquidation button is disabled.
        /// </summary>
        private void SetEnabledVpripravi()
        {
            dgvMATERIALDOCLINE.ReadOnly = false;
            dgvMATERIALDOCLINE.AllowUserToAddRows = true;
            btnExecute.Enabled = true;
            textMD_SUPP.ReadOnly = false;
            textMD_TEXT.ReadOnly = false;
            textMD_DELIVERY.ReadOnly = false;
            btnSaveLine.Enabled = true;
            btnDeleteLine.Enabled = true;
            textMD_DELIVERY.ReadOnly = false;
            textMD_DOFA_NR.ReadOnly = false;
            textMD_COSTS.ReadOnly = false;
            textMD_DEL_DATE.ReadOnly = false;
            textMD_DOFA_DATE.ReadOnly = false;
            textMD_DATE.ReadOnly = false;
            btnLikvFak.Enabled = false;
            btnImport.Enabled = true;
            

            dgvMATERIALDOCLINE.ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_QTY"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC1"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC2"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC3"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC4"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_PRICE"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_ORDER_NR"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_SUPP_NR"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_KEY"].ReadOnly = false;
        }

        /// <summary>
        /// Sets the form up for an accepted document. The supplier, text, delivery and both dates
        /// other than DOFA are locked, and lines can no longer be added, saved or deleted. Document
        /// number, costs and DOFA date stay editable, and liquidation is enabled. In the grid,
        /// quantity, material key and supplier material number lock, while price, discounts and
        /// order number remain editable.
        /// </summary>
        private void SetEnabledPrevzeto()
        {
            dgvMATERIALDOCLINE.ReadOnly = false;
            dgvMATERIALDOCLINE.AllowUserToAddRows = false;
            btnExecute.Enabled = false;
            textMD_SUPP.ReadOnly = true;
            textMD_TEXT.ReadOnly = true;
            textMD_DELIVERY.ReadOnly = true;
            btnSaveLine.Enabled = false;
            btnDeleteLine.Enabled = false;
            btnLikvFak.Enabled = true;
            textMD_DELIVERY.ReadOnly = true;
            textMD_DOFA_NR.ReadOnly = false;
            textMD_COSTS.ReadOnly = false;
            textMD_DEL_DATE.ReadOnly = true;
            textMD_DOFA_DATE.ReadOnly = false;
            textMD_DATE.ReadOnly = true;
            btnLikvFak.Enabled = true;
            btnImport.Enabled = false;

            dgvMATERIALDOCLINE.Columns["MDL_QTY"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_DISC1"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC2"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC3"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_DISC4"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_PRICE"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_ORDER_NR"].ReadOnly = false;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_SUPP_NR"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_KEY"].ReadOnly = true;
        }

        /// <summary>
        /// Locks the form for a liquidated document: every header field is read-only, every action
        /// button is off, and every listed line column is read-only. The grid itself stays ReadOnly
        /// false, so columns not named here keep their own setting.
        /// </summary>
        private void SetEnabledLikvidirano()
        {
            dgvMATERIALDOCLINE.ReadOnly = false;
            dgvMATERIALDOCLINE.AllowUserToAddRows = false;
            btnExecute.Enabled = false;
            textMD_SUPP.ReadOnly = true;
            textMD_TEXT.ReadOnly = true;
            textMD_DELIVERY.ReadOnly = true;
            btnSaveLine.Enabled = false;
            btnDeleteLine.Enabled = false;
            btnExecute.Enabled = false;
            btnLikvFak.Enabled = false;
            textMD_DELIVERY.ReadOnly = true;
            textMD_DOFA_NR.ReadOnly = true;
            textMD_COSTS.ReadOnly = true;
            textMD_DEL_DATE.ReadOnly = true;
            textMD_DOFA_DATE.ReadOnly = true;
            textMD_DATE.ReadOnly = true;
            btnImport.Enabled = false;

            dgvMATERIALDOCLINE.Columns["MDL_QTY"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_DISC1"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_DISC2"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_DISC3"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_DISC4"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_PRICE"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_ORDER_NR"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_SUPP_NR"].ReadOnly = true;
            dgvMATERIALDOCLINE.Columns["MDL_MAT_KEY"].ReadOnly = true;
        }

        /// <summary>
        /// Asks about unsaved changes only while btnSave is enabled. Yes saves and keeps the form
        /// open if btnSave is still enabled afterwards. No sets skipClosePrompt and calls Close
        /// again, which re-enters this handler and passes straight through. Cancel keeps the form
        /// open.
        /// </summary>
        private void FormAcceptance_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // skipClosePrompt stops the prompt from reappearing when Close() is called again from the
                // No branch.
                if (!skipClosePrompt && btnSave.Enabled)
                {
                    DialogResult res = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                    if (res == DialogResult.Yes)
                    {
                        bool success;
                        SaveData(false, out success);
                        // A failed save keeps the save button enabled and the form open.
                        if (btnSave.Enabled)
                        {
                            e.Cancel = true;
                        }
                    }
                    else if (res == DialogResult.No)
                    {
                        skipClosePrompt = true;
                        Close();
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Rewrites the MDL_IDX values of the current document's lines so they run 1, 2, 3 and so
        /// on. It looks up each grid line's MDL_ID in the database by its current MDL_IDX and
        /// MD_ID, then updates each collected id in turn and reloads the lines. For example, grid
        /// indexes 2, 5 and 9 become 1, 2 and 3. Only lines already stored in the database can be
        /// matched.
        /// </summary>
        private void Renumber()
        {
            try
            {
                DataRowView drVate = (DataRowView)mATERIALDOCBindingSource.Current;

                FbConnection conn = new FbConnection(Global.DB.ConnectionString);
                conn.Open();
                FbCommand comm = null;
                FbDataReader rec = null;

                int rowId = 0;
                Dictionary<int, int> newIdx = new Dictionary<int, int>();

                foreach (DataGridViewRow r in dgvMATERIALDOCLINE.Rows)
                {
                    if (r.Cells["MDL_IDX"].Value != null && r.Cells["MDL_IDX"].Value.ToString() != "")
                    {
                        comm = new FbCommand(" SELECT MDL_ID " +
                                             " FROM MATERIALDOCLINE " +
                                             " WHERE MDL_IDX = " + r.Cells["MDL_IDX"].Value.ToString() +
                                             " AND  MDL_MD_ID = " + drVate["MD_ID"], conn);
                        rec = comm.ExecuteReader();
                        // When no row matches, rowId keeps the previous line's id; adding that id
                        // again makes Dictionary.Add throw, which the catch shows before any
                        // update has run.
                        if (rec.Read())
                        {
                            rowId = MtConvert.StrToInt(rec[MATERIALDOCLINE.MDL_ID].ToString());
                        }

                        newIdx.Add(rowId, MtConvert.StrToInt(r.Cells["MDL_IDX"].Value.ToString()));
                    }
                }

                int idxOrd = 1;
                // The ids are numbered from 1 in the order the dictionary enumerates them.
                foreach (KeyValuePair<int, int> row in newIdx)
                {
                    SqlFunc.ExecuteCmdSql(" UPDATE MATERIALDOCLINE SET MDL_IDX = " + idxOrd +
                                          "  WHERE " + MATERIALDOCLINE.MDL_ID + " = " + row.Key);
                    idxOrd++;
                }

                if (rec != null)
                {
                    rec.Close();
                }
                comm = null;
                conn.Dispose();

                // The line binding source is bound again to the FK_MATERIALDOCLINE relation before
                // the refill, so the grid shows the reloaded lines under the current header.
                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                this.mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Gives the header key box incremental search. Up and Down move focus into the header grid
        /// at the row stored in DatGrid.RowInd. Any other key selects and scrolls to the first row
        /// whose MD_KEY starts with the typed text, ignoring case, and records that row in
        /// DatGrid.RowInd. With empty text, l is 0 and the first row with a non-null key matches.
        /// </summary>
        private void textMD_KEY_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dgvMATERIALDOC.Focus();
                    dgvMATERIALDOC.CurrentCell = dgvMATERIALDOC[MATERIALDOC.MD_KEY, DatGrid.RowInd];
                    return;
                }

                int l = textMD_KEY.Text.Trim().Length;

                int i = 0;
                // i is incremented only for rows whose key is not null, since those rows hit
                // continue first.
                foreach (DataGridViewRow r in dgvMATERIALDOC.Rows)
                {
                    if (r.Cells[MATERIALDOC.MD_KEY].Value == null)
                    {
                        continue;
                    }

                    // Keys shorter than the typed text are skipped, which keeps Substring(0, l)
                    // within range.
                    if (r.Cells[MATERIALDOC.MD_KEY].Value.ToString().Trim().Length >= l)
                    {
                        if (r.Cells[MATERIALDOC.MD_KEY].Value.ToString().ToUpper().Substring(0, l) == textMD_KEY.Text.Trim().ToUpper())
                        {
                            dgvMATERIALDOC.Rows[i].Selected = true;
                            dgvMATERIALDOC.FirstDisplayedScrollingRowIndex = i;
                            DatGrid.RowInd = i;
                            break;
                        }

                        dgvMATERIALDOC.Rows[i].Selected = false;
                    }
                    i++;
                }
                // The header position is set to i whether or not a match was found; with no match,
                // i equals the number of rows with a non-null key.
                mATERIALDOCBindingSource.Position = i;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Typing a character other than Enter or Escape in the header grid starts a key search.
        /// Focus moves to textMD_KEY, the typed character replaces its text, and the caret goes
        /// after it. The key is marked handled, so the grid does not act on it.
        /// </summary>
        private void dgvMATERIALDOC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                return;
            }
            
            textMD_KEY.Focus();
            textMD_KEY.Text = e.KeyChar.ToString();
            textMD_KEY.SelectionStart = 1;
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds the tab filter first, so earlier text searches do not pile up in the binding
        /// source filter. It then appends a LIKE clause for the search text to the binding source's
        /// current filter, with single quotes doubled for the filter expression. Blank search text
        /// adds no clause.
        /// </summary>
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
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
