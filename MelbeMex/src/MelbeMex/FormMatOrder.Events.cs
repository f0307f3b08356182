/*
 * This code runs a material order screen. It loads supplier, company and contact details from
 * Firebird. It collects suppliers from the selected detail lines and cancels executed lines behind
 * a password prompt. It switches between the header and detail tabs, recalculating reserved and
 * available quantities for the detail tab. It also searches and filters the header grid, and
 * reconciles an order's detail lines with a freshly imported version. Refresh is the central path:
 * it imports the order, matches it against a copy of MATORDERDET by material code, writes inserts
 * and quantity updates, records line IDs in the Yellow, Blue and Red lists, then refills the table
 * and repaints the grid. Most database methods open their own FbConnection and show any
 * SystemException through ShowErrorException instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {
        #region Variable

        /// <summary>
        /// Podatki o dobavitelju
        /// </summary>
        /// <param name="suppKey">Šifra dobavitelja</param>
        /// <param name="msContId"></param>
        /// <param name="suppName">Naziv dobavitelja</param>
        /// <param name="exportOrderType">Export naročila dobavitelja</param>
        /// <param name="suppEmail">Email dobavitelja</param>
        /// <param name="compName">Naziv podjetja</param>
        private void GetSupp(string suppKey, string msContId, ref string suppName, ref ExportOrderTypes exportOrderType, ref string suppEmail, ref string compName, ref string suppcoDep)
        {

            // Each ref argument is assigned only when its query returns a row, so the values the
            // caller passes in act as defaults. A SystemException is shown and swallowed, and
            // anything assigned before the failure stays assigned.
            try
            {
                // All three lookups below share this one open connection.
                using (FbConnection FBConn = new FbConnection(Global.DB.ConnectionString))
                {
                    FBConn.Open();

                    // Dobavitelj
                    using (FbCommand FbCommCheck = new FbCommand("SELECT SUPP_NAME1, SUPP_EXPORDTYPE, SUPP_EMAIL FROM SUPPLIERS WHERE SUPP_KEY = @SUPP_KEY", FBConn))
                    {
                        FbCommCheck.Parameters.AddWithValue("@SUPP_KEY", suppKey);
                        using (FbDataReader r = FbCommCheck.ExecuteReader())
                        {
                            if (r.Read())
                            {
                                suppName = r["SUPP_NAME1"].ToString();
                                // The export type goes through its string form, is parsed with
                                // StrToInt and is then cast to ExportOrderTypes.
                                exportOrderType = (ExportOrderTypes)r["SUPP_EXPORDTYPE"].ToString().StrToInt();
                                suppEmail = r["SUPP_EMAIL"].ToString();
                            }
                            r.Close();
                        }
                    }

                    // Podjetje
                    using (FbCommand FbCommCheck4 = new FbCommand("SELECT COMP_NAME1 FROM COMPANY", FBConn))
                    using (FbDataReader r = FbCommCheck4.ExecuteReader())
                    {
                        // COMPANY is read without a WHERE clause, and only the first row returned
                        // is used for compName.
                        if (r.Read())
                        {
                            compName = r["COMP_NAME1"].ToString();
                        }
                        r.Close();
                    }

                    // Email in oddelek materialni dobavitelj            
                    string suppcoEmail = string.Empty; // Email materialnega dobavitelja
                    // The contact lookup runs only when a contact id is given; otherwise suppcoDep
                    // keeps its incoming value and the supplier email stays as read above.
                    if (!string.IsNullOrEmpty(msContId))
                    {
                        using (FbCommand FbCommCheck2 = new FbCommand("SELECT SUPPCO_DEP, SUPPCO_EMAIL FROM SUPPCONTACTS WHERE SUPPCO_ID = @SUPPCO_ID", FBConn))
                        {
                            FbCommCheck2.Parameters.AddWithValue("@SUPPCO_ID", msContId);
                            using (FbDataReader r = FbCommCheck2.ExecuteReader())
                            {
                                if (r.Read())
                                {
                                    suppcoDep = r["SUPPCO_DEP"].ToString();
                                    suppcoEmail = r["SUPPCO_EMAIL"].ToString();
                                }
                                r.Close();
                            }
                        }
                    }

                    // A non-empty contact email replaces the supplier's own email, so the
                    // contact's address wins whenever the contact row has one.
                    if (!string.IsNullOrEmpty(suppcoEmail)) suppEmail = suppcoEmail;

                    FBConn.Dispose();
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
        }

        /// <summary>
        /// Prikaz dobavitelja v vrsticah z selected
        /// </summary>
        private string ShowSupplier()
        {
            // Collects a comma-separated list of quoted supplier codes from the selected detail
            // rows, skipping rows whose supplier cell is empty.
            string suppliers = string.Empty;

            foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
            {
                if (row.Selected)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value)))
                    {
                        // Duplicates are filtered with Contains on the list built so far, so
                        // selecting three rows with the same supplier yields a single entry.
                        if (string.IsNullOrEmpty(suppliers)) suppliers = row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString().Quoted();
                        else if (!suppliers.Contains(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString().Quoted())) suppliers += "," + row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString().Quoted();
                    }
                }
            }

            string suppliersSelect = string.Empty;
            // No selected row with a supplier gives an empty string, and no dialog is shown.
            if (string.IsNullOrEmpty(suppliers)) return string.Empty;
            
            // A list without a comma holds exactly one distinct supplier and is returned directly
            // without asking the user.
            if (!suppliers.Contains(","))
            {
                return suppliers;
            }
            else
            {
                using (FormShowSupplier formShowSupplier = new FormShowSupplier(suppliers))
                {
                    // If the dialog is not confirmed with OK, suppliersSelect stays empty, so the
                    // caller gets the same result as for an empty selection.
                    if (formShowSupplier.ShowDialog() == DialogResult.OK)
                    {
                        suppliersSelect = formShowSupplier.Suppliers;
                    }
                }
                return suppliersSelect;
            }
        }

        private void dgvMATORDERDET_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors get the key handler; other editing controls shown by the grid
            // are left as they are.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                // detach. just a precaution. Enter intercept
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvMATORDERDET_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvMATORDERDET_PreviewKeyDown);
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// A right click builds a one-item context menu that runs Storno; the menu is positioned in
        /// the client coordinates of the status label.
        /// </summary>
        private void cmbMO_STATUS_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu contextMenu = new ContextMenu()
                {
                    MenuItems = 
                {
                    { LangSupp.Data.LoadString("Msg.Storno", "Storno"), new EventHandler(Storno) }
                }
                };
                contextMenu.Show(lblMO_STATUSValue, lblMO_STATUSValue.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// Storno izvršenega naročila
        /// </summary>
        private void Storno(object sender, EventArgs e)
        {
            try
            {
                // The change handler is detached so the status and batch cell writes below do not
                // trigger it. The finally block reattaches it on every exit, including the early
                // return after a wrong password.
                dgvMATORDERDET.CellValueChanged -= dgvMATORDERDET_CellValueChanged;

                DialogResult dialog = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.ExecuteOrderStorno", "Želite stornirati izvršeno naročilo?"), false);
                if (dialog == DialogResult.Yes)
                {
                    string pwdIn = string.Empty;
                    DialogResult result = InputBoxPassword.Show(this, LangSupp.Data.LoadString("Msg.Password", "Geslo"),
                                                        LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"), ref pwdIn, false);
                    if (result == DialogResult.OK)
                    {
                        // The input is lowered before the comparison, so the password check
                        // ignores letter case.
                        pwdIn = pwdIn.ToLower();
                        if (pwdIn == "storno_password_placeholder")
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            try
                            {
                                int pos = mATORDERDETBindingSource.Position;

                                foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                                {
                                    // Only selected rows that have an id are reset: their status
                                    // becomes 0 and their batch number is cleared to DBNull.
                                    if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null && row.Selected)
                                    {
                                        row.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value = 0;
                                        row.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value = DBNull.Value;

                                    }
                                }

                                // SaveUpdateLine receives the detail binding source's current
                                // DataRowView after the selected cells have been changed.
                                DataRowView drv = (DataRowView)mATORDERDETBindingSource.Current;
                                SaveUpdateLine(drv);
                            }
                            catch (SystemException excError)
                            {
                                excError.ShowErrorException();
                            }
                        }
                        else
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.WrongPassword", "Vnešeno geslo je napačno!"));
                            // This return still runs the finally block, which reattaches the
                            // CellValueChanged handler.
                            return;
                        }
                    }
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
            finally
            {
                dgvMATORDERDET.CellValueChanged += dgvMATORDERDET_CellValueChanged;
            }
        }

        /// <summary>
        /// Sprememba indexa na tabcontrol-u
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Tab 0 shows the full record navigator; tab 1 hides the navigation buttons but
                // keeps Save visible.
                if (tabControl1.SelectedIndex == 0)
                {
                    ShowButtonDocNavigator();
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    HideButtonDocNavigator();

                    // Izbira vrstice na nov izris. 
                    if (dgvMATORDERDET.RowCount > 0)
                    {
                        // The first row is made current, selected and scrolled into view. The
                        // current-item handler is then called directly, so its updates run even
                        // when the position was already 0.
                        dgvMATORDERDET.CurrentCell = dgvMATORDERDET.Rows[0].Cells[0];
                        dgvMATORDERDET.Rows[0].Selected = true;
                        mATORDERDETBindingSource.Position = 0;
                        dgvMATORDERDET.FirstDisplayedScrollingRowIndex = 0;
                        mATORDERDETBindingSource_CurrentItemChanged(null, null);

                        Cursor.Current = Cursors.WaitCursor;

                        // A single connection serves the reservation query for every row in the
                        // loop below.
                        using (FbConnection FBConn = new FbConnection(Global.DB.ConnectionString))
                        {
                            double qtyReserved = 0.0;

                            FBConn.Open();

                            foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                            {
                                // The shared QtyReserved table is emptied of rows and columns
                                // before each lookup, so no row sees the previous row's data.
                                QtyReserved.Table.Clear();
                                QtyReserved.Table.Columns.Clear();

                                // Rows with an empty material code keep their reserved and
                                // available cells unchanged.
                                if (!string.IsNullOrEmpty(row.Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString()))
                                {
                                    qtyReserved = QtyReserved.GetQtyReservedLineByLine(row.Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString(), lblOrOrderNrValue.Text, FBConn);
                                    row.Cells["QTY_RESERVED"].Value = qtyReserved;

                                    // Available equals stock minus reserved; for example, a stock
                                    // of 12.5 with 4 reserved shows 8.5.
                                    row.Cells["aVAILABLEDataGridViewTextBoxColumn"].Value = row.Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString().StrToFloatCC() - qtyReserved;
                                }
                            }

                            FBConn.Dispose();
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
        }

        /// <summary>
        /// Vidnost
        /// </summary>
        private void ShowButtonDocNavigator()
        {
            btnNewToolStrip.Visible = true;
            btnSave.Visible = true;
            btnDelete.Visible = true;
            btnFirst.Visible = true;
            btnPrevious.Visible = true;
            bindingNavigatorSeparator.Visible = true;
            PositionItem.Visible = true;
            CountItem.Visible = true;
            bindingNavigatorSeparator1.Visible = true;
            btnNext.Visible = true;
            btnLast.Visible = true;
            bindingNavigatorSeparator2.Visible = true;
        }

        /// <summary>
        /// Skrije
        /// </summary>
        private void HideButtonDocNavigator()
        {
            btnNewToolStrip.Visible = false;
            // Unlike the other navigator items, Save stays visible on the detail tab.
            btnSave.Visible = true;
            btnDelete.Visible = false;
            btnFirst.Visible = false;
            btnPrevious.Visible = false;
            bindingNavigatorSeparator.Visible = false;
            PositionItem.Visible = false;
            CountItem.Visible = false;
            bindingNavigatorSeparator1.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            bindingNavigatorSeparator2.Visible = false;
        }

        /// <summary>
        /// Nalaganje nastavitev gridov
        /// </summary>
        private void FormMatOrder_Shown(object sender, EventArgs e)
        {
            // Saved column layouts are loaded for the header, detail and supplier grids.
            formSettings.LoadGridSettings(FormStateUI_Planles.GridListType.MatOrderHeader, dgvMATORDER, false);
            formSettings.LoadGridSettings(FormStateUI_Planles.GridListType.MatOrderDet, dgvMATORDERDET, false);
            formSettings.LoadGridSettings(FormStateUI_Planles.GridListType.MatOrderSupp, dgvMATSUPP, false);

            // The detail grid's change handler is attached only here; Storno detaches and
            // reattaches it around its own cell writes.
            this.dgvMATORDERDET.CellValueChanged += dgvMATORDERDET_CellValueChanged;

            dgvMATORDER.Focus();

            // When opened from an order, the form switches to the detail tab; if the index
            // actually changes, the tab handler above also runs.
            if (this.FromOrder)
            {
                // Če je forma odprta iz naročila se prikaže drugi tabPage
                tabControl1.SelectedIndex = 1;

                // Izbira vrstice na nov izris. 
                if (dgvMATORDERDET.RowCount > 0)
                {
                    dgvMATORDERDET.CurrentCell = dgvMATORDERDET.Rows[0].Cells[0];
                    dgvMATORDERDET.Rows[0].Selected = true;
                    mATORDERDETBindingSource.Position = 0;
                    dgvMATORDERDET.FirstDisplayedScrollingRowIndex = 0;
                    mATORDERDETBindingSource_CurrentItemChanged(null, null);
                    // The detail save button starts disabled after the first row is selected.
                    btnSaveMatOrderDet.Enabled = false;
                    DataRowView current = (DataRowView)mATORDERBindingSource.Current;
                    // Without a current header row the reconciliation is skipped. Otherwise
                    // Refresh gets SessionID, and a non-zero value makes it reload only this
                    // order's lines.
                    if (current == null) return;
                    Refresh(current, SessionID);
                }
            }
        }

        private void FormMatOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The save prompt appears only while unsaved changes keep Save enabled. skipClosePrompt skips
            // the prompt on the second Close issued after choosing No.
            if (!skipClosePrompt && btnSave.Enabled)
            {
                DialogResult result = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    bool updtOrder = false;
                    // After Yes the form closes once the save returns, unless the save failed.
                    SaveData(false, out updtOrder);
                    // SaveData's out flag is used directly as the cancel flag, so a true value
                    // keeps the form open.
                    e.Cancel = updtOrder;
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    skipClosePrompt = true;
                    Close();
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the form open with the unsaved changes intact.
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region Filter and Find in dgvMATORDER

        private void textMD_KEY_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Up and Down move focus into the header grid, at the MO_KEY cell of the row last
                // stored by FindInGrid. Any other key reruns the prefix search on MO_KEY.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dgvMATORDER.Focus();
                    dgvMATORDER.CurrentCell = dgvMATORDER["MO_KEY", DatGrid.RowInd];
                }
                else
                {
                    FindInGrid(textMD_KEY.Text, "MO_KEY");
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
        }

        private void textOR_ORDER_NR_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dgvMATORDER.Focus();
                    // Arrow keys in the order number box also land on the MO_KEY column of the row
                    // FindInGrid found.
                    dgvMATORDER.CurrentCell = dgvMATORDER["MO_KEY", DatGrid.RowInd];
                }
                else
                {
                    FindInGrid(textOR_ORDER_NR.Text, "OR_ORDER_NR");
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
        }

        private void textMO_TEXT_FIND_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // With search text, the binding source filter becomes the tab filter joined by AND
                // with a MO_TEXT contains match. For example, the text pipe adds MO_TEXT LIKE
                // '%pipe%'.
                if (!string.IsNullOrEmpty(textMO_TEXT_FIND.Text.Trim()))
                {
                    if (!string.IsNullOrEmpty(Tabfilter))
                        mATORDERBindingSource.Filter = Tabfilter + " AND " + "MO_TEXT" + " LIKE '%" + textMO_TEXT_FIND.Text + "%'";
                    else
                        mATORDERBindingSource.Filter = " " + "MO_TEXT" + " LIKE '%" + textMO_TEXT_FIND.Text + "%'";

                    // The filtered binding source is assigned back to the header grid as its data
                    // source.
                    dgvMATORDER.DataSource = mATORDERBindingSource;
                }
                else
                {
                    // Blank or whitespace-only text restores the tab filter alone, or removes
                    // filtering when there is none.
                    if (!string.IsNullOrEmpty(Tabfilter))
                        mATORDERBindingSource.Filter = Tabfilter;  // Ce ima sifro dobovitelja se filtrira ni tudi filter na statusu "Obdelovalni seznam naročil"
                    else
                        mATORDERBindingSource.RemoveFilter();
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
        }

        /// <summary>
        /// Finds the first header row whose value in the given column starts with the trimmed
        /// filter, ignoring case. That row is selected and scrolled to, and its index is stored in
        /// DatGrid.RowInd. Non-matching rows visited before it are deselected.
        /// </summary>
        private void FindInGrid(string filter, string field)
        {
            // An empty filter has length 0, so the first row with a non-null value matches at
            // once.
            var filterLenght = filter.Trim().Length;
            var posFound = 0;

            foreach (DataGridViewRow row in dgvMATORDER.Rows)
            {
                if (row.Cells[field].Value != null)
                {
                    if (row.Cells[field].Value.ToString().Trim().Length >= filterLenght)
                    {
                        // Example: filter ab against the value ABC12 compares AB with AB, so the
                        // row matches.
                        if (row.Cells[field].Value.ToString().ToUpper().Substring(0, filterLenght) == filter.Trim().ToUpper())
                        {
                            dgvMATORDER.Rows[posFound].Selected = true; // Za slučaj da '=(Enter) ne skoči na pravo vrstico
                            dgvMATORDER.FirstDisplayedScrollingRowIndex = posFound;

                            // Zapise row-a v integer
                            DatGrid.RowInd = posFound;

                            break;
                        }
                        else
                        {
                            dgvMATORDER.Rows[posFound].Selected = false;
                        }
                    }
                    // posFound counts only the rows whose cell is not null; rows with a null value
                    // do not advance it.
                    posFound++;
                }
            }

            // Without a match, posFound ends at the number of rows that had a value, and that
            // number is what Position receives.
            mATORDERBindingSource.Position = posFound;
        }

        private void dgvMATORDER_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter and Escape keep their normal grid behaviour. Any other character starts a
            // search in the key box.
            if (e.KeyChar == (Char)Keys.Enter || e.KeyChar == (Char)Keys.Escape) return;

            // The typed character becomes the search text, with the caret placed after it so
            // typing continues in the box.
            textMD_KEY.Focus();
            textMD_KEY.Text = e.KeyChar.ToString();
            textMD_KEY.SelectionStart = 1;
            e.Handled = true;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Preveru obstoj vnešenega naročila
        /// </summary>
        /// <param name="OrKey"></param>
        private bool Exist(string OrKey)
        {
            // Returns false when no row is found, when MO_KEY is empty, or after a shown error.
            bool ret = false;
            try
            {
                using (FbConnection FBConn = new FbConnection(Global.DB.ConnectionString))
                {
                    FBConn.Open();

                    using (FbCommand FbComm = new FbCommand("SELECT MO_KEY FROM MATORDER WHERE MO_KEY = @MO_KEY", FBConn))
                    {
                        FbComm.Parameters.AddWithValue("@MO_KEY", OrKey);
                        using (FbDataReader r = FbComm.ExecuteReader())
                        {
                            if (r.Read() && !string.IsNullOrEmpty(r["MO_KEY"].ToString()))
                            {
                                ret = true;
                            }
                            r.Close();
                        }
                    }

                    FBConn.Dispose();
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }

            return ret;
        }

        private int GetMoDate(string OrKey)
        {
            // Returns the year of the order's MO_DATE, falling back to the current year when there
            // is no row, no date, or an error.
            int year = DateTime.Now.Year;
            try
            {
                using (FbConnection FBConn = new FbConnection(Global.DB.ConnectionString))
                {
                    FBConn.Open();

                    // The stored MO_DATE is cast to a date and only its year is extracted on the
                    // database side.
                    using (FbCommand FbComm = new FbCommand("SELECT extract(YEAR from cast(MO_DATE as date)) as MO_DATE FROM MATORDER WHERE MO_KEY = @MO_KEY", FBConn))
                    {
                        FbComm.Parameters.AddWithValue("@MO_KEY", OrKey);
                        using (FbDataReader r = FbComm.ExecuteReader())
                        {
                            if (r.Read() && !string.IsNullOrEmpty(r["MO_DATE"].ToString()))
                            {
                                year = r["MO_DATE"].ToString().StrToInt();
                            }
                            r.Close();
                        }
                    }

                    FBConn.Dispose();
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }

            return year;
        }

        /// <summary>
        /// Posodobitev, dodajanje in brisanje vrstic v dokumentu.
        /// Posodobitev se izvrši po šifri materiala.
        /// Iz MATSUPPCONTACTS in MATERIALSPEC se prestavi dodatna informacija.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Without a current header row the button does nothing.
            DataRowView current = (DataRowView)mATORDERBindingSource.Current;
            if (current == null) return;

            using (CustomMessageBox cmb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
            {
                cmb.Message = LangSupp.Data.LoadString("CustomMsgBoxMatOrderRefresh.Text", "Želite posodobiti obstoječe količine ali izvesti celotno posodobitev materialov?");
                cmb.Btn1Text = LangSupp.Data.LoadString("CustomMsgBoxMatOrderRefresh.btnExist", "Obstoječe");
                cmb.Btn1Tag = ButtonActions.Exist;
                cmb.Btn2Text = LangSupp.Data.LoadString("CustomMsgBoxMatOrderRefresh.btnAll", "Celotno");
                cmb.Btn2Tag = ButtonActions.All;

                // Cancelling the two-choice dialog leaves the order untouched.
                if (cmb.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Choosing Exist reconciles the current lines with a fresh import through
                    // Refresh. Choosing All deletes every detail line of the order in the database
                    // and rebuilds the lines.
                    if (cmb.ButtonAction == ButtonActions.Exist)
                    {
                        Refresh(current);
                    }
                    else if (cmb.ButtonAction == ButtonActions.All)
                    {
                        string sql = "DELETE FROM MATORDERDET WHERE MOD_MO_KEY = @MOD_MO_KEY";
                        CollectionParametersSql prmCol = new CollectionParametersSql();
                        prmCol.Add(new ParametriSql("MOD_MO_KEY", current["MO_KEY"].ToString()));
                        SqlFunc.ExecuteCmdSql(sql, prmCol, false);

                        // OrKey is set to this order's key, and the reload below uses it.
                        OrKey = current["MO_KEY"].ToString();

                        // Constraints are switched off before clearing and refilling, so the
                        // partial reload of MATORDERDET does not fail constraint checks.
                        dsMaterials.EnforceConstraints = false;
                        dsMaterials.MATORDERDET.Clear();

                        mATORDERDETTableAdapter.FillBySuppMatStocMatKey(dsMaterials.MATORDERDET, OrKey);

                        // FillMatoOrderDet is called after the detail table has been reloaded for
                        // this order.
                        FillMatoOrderDet(current);
                    }
                }
                catch (SystemException excError)
                {
                    excError.ShowErrorException();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Osveži celotno naročilo
        /// </summary>
        private void Refresh(DataRowView current, int sessionID = 0)
        {
            try
            {
                string existMsg = string.Empty;
                string useAllMsg = string.Empty;

                // The shared CellValue1 values are set to this order's number and key before the
                // import runs.
                CellValue1.OR_ORDER_NR = MaterialHelper.GetOrderNr(current["MO_KEY"].ToString());
                CellValue1.Key = current["MO_KEY"].ToString();
                // The import index is reset to 1, and that value is passed to Insert.
                ImportMaterialsOrders._lastIdx = 1;

                // The imported lines are read from ImportMaterialsOrders.dataTable right after
                // this call.
                ImportMaterialsOrders.Insert(current["MO_KEY"].ToString(), progressBar1, ImportMaterialsOrders._lastIdx, ref existMsg, ref useAllMsg, true, sessionID);

                // Both tables are copies, so deleting and accepting rows below leaves the bound
                // dataset and the import table unchanged.
                DataTable newOrderTable = ImportMaterialsOrders.dataTable.Copy(); //novo naročilo

                DataTable currentTable = this.dsMaterials.MATORDERDET.Copy(); // stari dataTable

                // Aktivno naročilo se počisti
                for (int j = currentTable.Rows.Count - 1; j >= 0; j--)
                {
                    DataRow currentRow = currentTable.Rows[j];

                    if (currentRow["MOD_MO_KEY"].ToString() != current["MO_KEY"].ToString())
                    {
                        currentRow.Delete();
                    }
                }

                // AcceptChanges physically drops the rows marked deleted, so Select and the final
                // loop see only this order's lines.
                currentTable.AcceptChanges();

                foreach (DataRow newRow in newOrderTable.Rows)
                {
                    // Imported and existing lines are matched by material code alone.
                    DataRow[] foundRows = currentTable.Select("MOD_MAT = '" + newRow["MOD_MAT"].ToString() + "'");

                    // A material missing from the current lines is inserted as a new detail line.
                    // Its MOD_IDX comes from GetLastMOD_IDX, and the new line's ID is added to
                    // Yellow.
                    if (foundRows.Length == 0)
                    {
                        List<string> colNames = new List<string>();
                        colNames.Add("MOD_MO_KEY");
                        colNames.Add("MOD_SUPP");
                        colNames.Add("MOD_MAT");
                        colNames.Add("MOD_IDX");
                        colNames.Add("MOD_QTY");
                        colNames.Add("MOD_QTY_ORDER");
                        colNames.Add("MOD_QTY_CALC");
                        colNames.Add("MOD_PRICE");
                        colNames.Add("MOD_DISC1");
                        colNames.Add("MOD_DISC2");
                        colNames.Add("MOD_DISC3");
                        colNames.Add("MOD_DISC4");
                        colNames.Add("MOD_ADDCHGP");
                        colNames.Add("MOD_SUPP_COST");
                        colNames.Add("MOD_QTY_DELIVERY");
                        colNames.Add("MOD_DESCS");
                        colNames.Add("MOD_MAT_SUPP_NR");

                        string SQL = "INSERT INTO MATORDERDET ( " + string.Join(",", colNames) + " )";
                        // The values clause is built from the same column list, so
                        // MOD_MO_KEY,MOD_SUPP becomes @MOD_MO_KEY,@MOD_SUPP, matching the
                        // parameters below.
                        string SQLValues = " VALUES ( @" + string.Join(",", colNames).Replace(",", ",@") + " )";

                        CollectionParametersSql prmCol = new CollectionParametersSql();
                        prmCol.Add(new ParametriSql("MOD_MO_KEY", newRow["MOD_MO_KEY"].ToString()));
                        prmCol.Add(new ParametriSql("MOD_SUPP", newRow["MOD_SUPP"].ToString()));
                        prmCol.Add(new ParametriSql("MOD_MAT", newRow["MOD_MAT"].ToString()));
                        prmCol.Add(new ParametriSql("MOD_IDX", GetLastMOD_IDX()));
                        prmCol.Add(new ParametriSql("MOD_QTY", newRow["MOD_QTY"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_QTY_ORDER", newRow["MOD_QTY_ORDER"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_QTY_CALC", newRow["MOD_QTY_CALC"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_PRICE", newRow["MOD_PRICE"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_DISC1", newRow["MOD_DISC1"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_DISC2", newRow["MOD_DISC2"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_DISC3", newRow["MOD_DISC3"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_DISC4", newRow["MOD_DISC4"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_ADDCHGP", newRow["MOD_ADDCHGP"].ToString().StrToFloatCC()));
                        // MOD_SUPP_COST is passed as a string, while the other amounts go through
                        // StrToFloatCC.
                        prmCol.Add(new ParametriSql("MOD_SUPP_COST", newRow["MOD_SUPP_COST"].ToString()));
                        prmCol.Add(new ParametriSql("MOD_QTY_DELIVERY", newRow["MOD_QTY_DELIVERY"].ToString().StrToFloatCC()));
                        prmCol.Add(new ParametriSql("MOD_DESCS", newRow["MOD_DESCS"].ToString()));
                        prmCol.Add(new ParametriSql("MOD_MAT_SUPP_NR", newRow["MOD_MAT_SUPP_NR"].ToString()));

                        SqlFunc.ExecuteCmdSql(SQL + SQLValues, prmCol, false);

                        string modID = GetLastModID().ToString();
                        Yellow.Add(modID); // Dopolnitev rumene barve pri dodajanju tistih ki so dodane
                    }
                    else
                    {
                        int modID = 0;

                        // Only the first matching line's MOD_ID is used, which is the same row
                        // that foundRows[0] holds.
                        foreach (DataRow foundRow in foundRows) 
                        { 
                            modID = foundRow["MOD_ID"].ToString().StrToInt();
                            break;
                        }

                        // Only the ordered quantity is compared and updated for existing lines.
                        // For example, 10 stored against 12 imported writes 12 and marks the line
                        // blue.
                        if (foundRows[0]["MOD_QTY_ORDER"].ToString().StrToFloatCC() != newRow["MOD_QTY_ORDER"].ToString().StrToFloatCC())
                        {
                            CollectionParametersSql prmCol = new CollectionParametersSql();                                                  
                            prmCol.Add(new ParametriSql("MOD_QTY_ORDER", newRow["MOD_QTY_ORDER"].ToString().StrToFloatCC()));
                            SqlFunc.ExecuteCmdSql(" UPDATE MATORDERDET SET " + " MOD_QTY_ORDER = @MOD_QTY_ORDER " + " WHERE MOD_ID = " + modID, prmCol, false);

                            Blue.Add(modID.ToString()); // Dopolnitev modre barve se izvede samo ko se spremenijo količine
                        }
                    }
                }

                //Začasna tabela za obdržane vse materiale
                foreach (DataRow currRow in currentTable.Rows)
                {
                    DataRow[] foundRows = newOrderTable.Select("MOD_MAT = '" + currRow["MOD_MAT"].ToString() + "'");

                    if (foundRows.Length == 0)
                    {
                        int modID = currRow["MOD_ID"].ToString().StrToInt(); 
                        Red.Add(modID.ToString()); // Dopolnitev rdeče barve ki se izbrišejo
                    }
                }

                // The header sort direction follows the MatOrderDescOrder setting.
                if (Global.SettingsData.MatOrderDescOrder)
                {
                    mATORDERBindingSource.Sort = "MO_KEY DESC";
                }
                else
                {
                    mATORDERBindingSource.Sort = "MO_KEY ASC";
                }

                // Constraints are switched off again before the detail table is refilled.
                dsMaterials.EnforceConstraints = false;

                // A non-zero session refills only this order's lines through
                // FillBySuppMatStocMatKey. Zero refills with FillBySuppMatStoc.
                if (sessionID != 0)
                {
                    // Race condition update, 15.06.2018
                    mATORDERDETTableAdapter.FillBySuppMatStocMatKey(this.dsMaterials.MATORDERDET, current["MO_KEY"].ToString());
                }
                else
                {
                    mATORDERDETTableAdapter.FillBySuppMatStoc(this.dsMaterials.MATORDERDET);
                }
            }
            catch (SystemException excError)
            {
                excError.ShowErrorException();
            }
            finally
            {
                // The import table is cleared so the next Insert starts empty. Yellow, Blue and
                // Red are not cleared in this method, so the arrays also carry IDs collected by
                // earlier calls.
                ImportMaterialsOrders.dataTable.Clear();
                YellowArr = Yellow.ToArray();
                BlueArr = Blue.ToArray();
                RedArr = Red.ToArray();

                // The selection handler runs directly, and then PaintGrid colours the lines using
                // the arrays just built.
                dgvMATORDERDET_SelectionChanged(null, null);
                PaintGrid();
            }
        }

        #endregion
    }
}
