/*
 * Moves door-order items between the MELUZN collection table and the MELUDN order-position table
 * behind a FormOrders window, and supports the grids that show them. CellFormating turns stored
 * codes in the dgvMELUZN grid into display names. The confirm and PDF methods pass the current
 * item row and the current ORDERS row to ObdevanHelper, then reload or recolor the grids.
 * TransferFromMELUZNToMELUDN creates a new order and copies chosen MELUZN rows into MELUDN,
 * numbering positions per MZN_PODBOJ kind through GetLastPos and deleting each source row;
 * TranfserFromMELUDNToMELUZN sends one position back. The find methods search MELUDN by one field
 * and jump to the matching order.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Windows.Forms;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        /// <summary>
        /// Grid cell-formatting handler: it replaces only e.Value, the text shown in the cell, and
        /// never the bound data. Any SystemException raised while resolving a name is shown in a
        /// message box instead of propagating, and the cell keeps whatever e.Value held at that
        /// moment.
        /// </summary>
        public void CellFormating(FormOrders formOrders, DataGridViewCellFormattingEventArgs e, int podboj)
        {
            try
            {
                // Column index 0 is never reformatted.
                if (e.ColumnIndex > 0)
                {
                    // The MZN_PODBOJ codes 0, 1 and 2 are mapped to three fixed labels. Any other
                    // value, and an empty cell, is shown as stored.
                    if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_PODBOJ")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            if (e.Value.ToString() == "0")
                            {
                                e.Value = "Krilo";
                            }
                            else if (e.Value.ToString() == "1")
                            {
                                e.Value = "Podboj";
                            }
                            else if (e.Value.ToString() == "2")
                            {
                                e.Value = "Obloga";
                            }
                        }
                    }
                    else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KOLEKCIJA" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LES" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_TIP" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ODPIRANJE" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_NORMA" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_MODEL" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KRTACENO" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LUZENJE" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_POVRSINSKA" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LETVE" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_REZKANJE" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ZUNPROF" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KLJUCAV" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_NASADILA" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KRIZI" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_STEKLO" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_SAMOZAP" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_TALNOZAP" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_PROFIL" ||
                        formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_OPOMBA1")
                    {
                        // Empty or null values are left alone, so no lookup is made for blank
                        // cells.
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            // Each listed column gets its own list code. The codes are not
                            // contiguous: this chain never sets 6 to 8, 17 or 19.
                            int cmbType = 0;
                            if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KOLEKCIJA")
                            {
                                cmbType = 1;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LES")
                            {
                                cmbType = 2;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_TIP")
                            {
                                cmbType = 3;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ODPIRANJE")
                            {
                                cmbType = 4;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_NORMA")
                            {
                                cmbType = 5;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_MODEL")
                            {
                                cmbType = 9;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KRTACENO")
                            {
                                cmbType = 10;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LUZENJE")
                            {
                                cmbType = 11;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_POVRSINSKA")
                            {
                                cmbType = 12;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_LETVE")
                            {
                                cmbType = 13;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_REZKANJE")
                            {
                                cmbType = 14;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ZUNPROF")
                            {
                                cmbType = 15;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KLJUCAV")
                            {
                                cmbType = 16;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_NASADILA")
                            {
                                cmbType = 18;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_STEKLO")
                            {
                                cmbType = 20;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_SAMOZAP")
                            {
                                cmbType = 21;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_TALNOZAP")
                            {
                                cmbType = 22;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KRIZI")
                            {
                                cmbType = 23;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_PROFIL")
                            {
                                cmbType = 24;
                            }
                            else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_OPOMBA1")
                            {
                                cmbType = 25;
                            }

                            // The row's raw MZN_PODBOJ value is read from the grid, not the
                            // formatted label, and is used as the hundreds digit. For example,
                            // MZN_LES (2) on a row whose MZN_PODBOJ is 1 gives 1 * 100 + 2 = 102,
                            // so the same column can resolve against a separate list for each
                            // kind. A null MZN_PODBOJ cell makes ToString throw, and the catch
                            // below reports it.
                            int tipPodboj = MtConvert.StrToInt(formOrders.dgvMELUZN["MZN_PODBOJ", e.RowIndex].Value.ToString());
                            cmbType = tipPodboj * 100 + cmbType;
                            // GetNameComboBox receives the stored code together with the combined
                            // type and returns the text to show in the cell.
                            e.Value = GetNameComboBox(e.Value.ToString(), cmbType);
                        }


                    }
                    else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_CUST")
                    {
                        // Customer keys are resolved against the in-memory dataTableCustomer, with
                        // no database call. The first row whose CUST_KEY matches supplies
                        // CUST_NAME1. When nothing matches, the key itself stays visible.
                        DataView dv = new DataView(dataTableCustomer);
                        if (e.Value != null)
                        {
                            dv.RowFilter = "CUST_KEY = " + e.Value.ToString().Quoted();
                            if (dv.Count > 0)
                            {
                                e.Value = dv.ToTable().Rows[0]["CUST_NAME1"].ToString();
                            }
                        }
                    }
                }
            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Needs both a current MELUZN row and a current ORDERS row, and returns silently when
        /// either is missing. Holding exactly the Control key while triggering passes an extra true
        /// flag to ObdevanHelper.ConfirmMzn.
        /// </summary>
        public void ConfirmOrderMZN(FormOrders formOrders)
        {
            try
            {
                DataRowView dr = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (dr == null) { return; }

                DataRowView dro = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (dro == null) { return; }

                if (Control.ModifierKeys == System.Windows.Forms.Keys.Control)
                {
                    ObdevanHelper.ConfirmMzn(dr, dro, formOrders.rbSlo, true);
                }
                else
                {
                    ObdevanHelper.ConfirmMzn(dr, dro, formOrders.rbSlo);
                }

                // Fill reloads the whole MELUZN table, which resets the binding position. The old
                // index is saved first and restored afterwards so the selection stays in place.
                // The restore is by index, not by key, so if the reload changes row order a
                // different row can end up selected.
                int staraNaroc = formOrders.mELUZNBindingSource.Position;
                formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                formOrders.mELUZNBindingSource.Position = staraNaroc;

                // Recolors the grid after the reload, because the reload rebuilds the rows.
                SetDataGridObdevanZnColor(formOrders);
            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Same flow as ConfirmOrderMZN, but it calls ObdevanHelper.PDFMZN and has no Control-key
        /// variant. There is no try/catch here, so exceptions reach the caller.
        /// </summary>
        public void MailPDFMZN(FormOrders formOrders)
        {
            DataRowView dr = (DataRowView)formOrders.mELUZNBindingSource.Current;
            if (dr == null) { return; }

            DataRowView dro = (DataRowView)formOrders.oRDERSBindingSource.Current;
            if (dro == null) { return; }



            ObdevanHelper.PDFMZN(dr, dro, formOrders.rbSlo);

            int staraNaroc = formOrders.mELUZNBindingSource.Position;
            formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
            formOrders.mELUZNBindingSource.Position = staraNaroc;

            SetDataGridObdevanZnColor(formOrders);
        }

        /// <summary>
        /// Moves MELUZN items into a newly created order. The user picks the source set, one
        /// customer is determined for it, a new order key is confirmed, and each source row is
        /// copied into MELUDN and then deleted. Any step may return early without changing data
        /// until the copy loop starts.
        /// </summary>
        public void TransferFromMELUZNToMELUDN(FormOrders formOrders)
        {
            try
            {
                // The three buttons map to ButtonActions.Yes (the confirmed items of the current
                // customer), Selected (rows flagged for transfer) and Cancel.
                using (CustomMessageBox msg = new CustomMessageBox(CustomMessageBoxTypes.ThreeButtons))
                {
                    msg.Message = "Ali želite prenesti vse potrjene artikle trenutnega trgovca ali samo označene za prenos?";
                    msg.Btn1Text = "Potrjene";
                    msg.Btn1Tag = ButtonActions.Yes;
                    msg.Btn2Text = "Označene";
                    msg.Btn2Tag = ButtonActions.Selected;
                    msg.Btn3Text = "Prekliči";
                    msg.Btn3Tag = ButtonActions.Cancel;

                    // A dialog result of Cancel ends the method before any query is built.
                    if (msg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                        return;

                    string sqlStr = string.Empty;
                    string customer = string.Empty;
                    if (msg.ButtonAction == ButtonActions.Selected)
                    {
                        // The Selected path takes every row with MZN_PRENOS = 1 in the table, not
                        // the rows highlighted in the grid, ordered by MZN_IDX.
                        sqlStr = " SELECT * FROM MELUZN WHERE MZN_PRENOS = 1 ORDER BY MZN_IDX";

                        int customerCount = 0;
                        using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                        {
                            con.Open();
                            // Counts the distinct customers among the flagged rows, because the
                            // new order is created for a single customer. A count of 0 means
                            // nothing to move. A count above 1 stops with a message.
                            using (FbCommand cmdCou = new FbCommand(" SELECT COUNT (DISTINCT MZN_CUST) as COU FROM MELUZN WHERE MZN_PRENOS = 1 ", con))
                            {
                                using (FbDataReader drCou = cmdCou.ExecuteReader())
                                {
                                    if (drCou.Read())
                                    {
                                        customerCount = MtConvert.StrToInt(drCou["COU"].ToString());
                                    }
                                    drCou.Close();
                                }
                            }
                            con.Dispose();
                        }

                        if (customerCount == 0)
                            return;

                        if (customerCount > 1)
                        {
                            MessageBoxes.ShowInfo("Izbrani so artikli, ki pripadajo različnim trgovcem.");
                            return;
                        }

                        using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                        {
                            con.Open();
                            // The count above guarantees exactly one customer, so the first
                            // flagged row read supplies it.
                            using (FbCommand cmdCus = new FbCommand(" SELECT MZN_CUST FROM MELUZN WHERE MZN_PRENOS = 1 ", con))
                            {
                                using (FbDataReader drCus = cmdCus.ExecuteReader())
                                {
                                    if (drCus.Read())
                                    {
                                        customer = drCus["MZN_CUST"].ToString();
                                    }
                                    drCus.Close();
                                }
                            }
                            con.Dispose();
                        }

                    }
                    else if (msg.ButtonAction == ButtonActions.Yes)
                    {
                        // The Yes path takes the customer from the current MELUZN row and selects
                        // that customer's rows with MZN_POTRDITEV = 2, ordered by MZN_IDX.
                        DataRowView dr = (DataRowView)formOrders.mELUZNBindingSource.Current;
                        if (dr == null) { return; }
                        customer = dr["MZN_CUST"].ToString();
                        sqlStr = "SELECT * FROM MELUZN WHERE MZN_POTRDITEV = 2 AND MZN_CUST = " + dr["MZN_CUST"].ToString().Quoted() + " ORDER BY MZN_IDX";
                    }
                    else if (msg.ButtonAction == ButtonActions.Cancel)
                        return;

                    // Proposes the next Offer document number. The counter is only advanced at
                    // IncreaseDocNr, after the user accepts a key that does not exist yet, so
                    // cancelling consumes no number.
                    string neworder_key = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Offer);

                    using (FormObdevanOrderNo frmOrderNo = new FormObdevanOrderNo())
                    {
                        frmOrderNo.OrKey = neworder_key;
                        // The user may edit the proposed key. The existence check compares the key
                        // trimmed and uppercased, and the new order is created with the uppercased
                        // key.
                        if (frmOrderNo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // When the key is already taken, a message is shown, the form's
                            // new-record handler is invoked, and the method returns before any
                            // rows are moved.
                            if (Data.RecordExists("ORDERS", "OR_KEY", frmOrderNo.OrKey.Trim().ToUpper()))
                            {
                                string m1 = string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod", "Ponudba s šifro {0} že obstaja!"),
                                                     frmOrderNo.OrKey.ToUpper());
                                string message = string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod",
                                    m1),
                                    frmOrderNo.OrKey.ToUpper());
                                MessageBoxes.ShowInfo(message);

                                formOrders.btnNew_Click(null, null);
                                return;
                            }
                            else
                            {
                                SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Offer);
                                // NewRecord creates the ORDERS row for the chosen customer.
                                // neworder_key is then switched to the accepted key so the
                                // positions below attach to it.
                                formOrders.NewRecord(frmOrderNo.OrKey.ToUpper(), true, customer);
                                neworder_key = frmOrderNo.OrKey.ToUpper();

                                DataRowView dro = (DataRowView)formOrders.oRDERSBindingSource.Current;
                                // Without a current ORDERS row the transfer stops here, after the
                                // order has been created but before any rows are copied.
                                if (dro == null) { return; }

                                formOrders.tabControl1.SelectedIndex = 0;
                            }
                        }
                        else
                            return;

                        // Positions are numbered separately for each MZN_PODBOJ kind (0, 1, 2),
                        // each continuing from the highest existing MDN_POS_KEY of that kind in
                        // the order. For example, if the order already holds kind-1 positions up
                        // to 3, the next kind-1 row gets 4.
                        int obdevanPos = 0;
                        int lamelaPos = 0;
                        int pasPos = 0;
                        using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                        {
                            con.Open();
                            obdevanPos = GetLastPos(con, 0, neworder_key);
                            lamelaPos = GetLastPos(con, 1, neworder_key);
                            pasPos = GetLastPos(con, 2, neworder_key);
                            con.Dispose();
                        }

                        using (FbConnection con1 = new FbConnection(Global.DB.ConnectionString))
                        {
                            con1.Open();
                            using (FbCommand cmd = new FbCommand(sqlStr, con1))
                            {
                                using (FbDataReader dr = cmd.ExecuteReader())
                                {
                                    int iidx;
                                    int newPos = 0;
                                    // Rows arrive in MZN_IDX order, so position numbers follow
                                    // that order within each kind. A row whose MZN_PODBOJ is not
                                    // 0, 1 or 2 reuses the previous row's newPos, or 0 for the
                                    // first row.
                                    while (dr.Read())
                                    {
                                        // MZN_IDX identifies the single source row for both the
                                        // copy and the delete.
                                        iidx = MtConvert.StrToInt(dr["MZN_IDX"].ToString());
                                        int iPod = MtConvert.StrToInt(dr["MZN_PODBOJ"].ToString());
                                        if (iPod == 0)
                                        {
                                            obdevanPos++;
                                            newPos = obdevanPos;
                                        }
                                        else if (iPod == 1)
                                        {
                                            lamelaPos++;
                                            newPos = lamelaPos;
                                        }
                                        else if (iPod == 2)
                                        {
                                            pasPos++;
                                            newPos = pasPos;
                                        }

                                        // The INSERT column list and the SELECT list below pair by
                                        // position, so a column added to one list must be added at
                                        // the same place in the other. MZN_CUST is not copied; the
                                        // customer is carried by the ORDERS row instead.
                                        string sSql = "insert into MELUDN (MDN_OR_KEY, MDN_POS_KEY, MDN_ST_NAROC, MDN_KOMISION, MDN_DAT_NAROC,MDN_PODBOJ,MDN_KOLEKCIJA,MDN_LES,MDN_TIP,MDN_ODPIRANJE,MDN_NORMA,MDN_SIR,MDN_VIS,MDN_SIR_K,MDN_VIS_K,MDN_DEB,MDN_KOL,MDN_MODEL,MDN_KRIZI,MDN_KRTACENO,MDN_LUZENJE,MDN_POVRSINSKA,MDN_LETVE,MDN_REZKANJE,MDN_ZUNPROF,MDN_KLJUCAV,MDN_KLJPOS,MDN_NASADILA,MDN_NASPOL,MDN_STEKLO,MDN_SAMOZAP,MDN_TALNOZAP,MDN_OPOMBA2,MDN_OPOMBA1,MDN_AB_KEY,MDN_PRICE_GEN,MDN_PRICE,MDN_DISCOUNTP,MDN_VAT,MDN_DESC,MDN_TIME,MDN_TEXT,MDN_CNC_PAR,MDN_SESTAVA,MDN_PROFIL)";
                                        sSql += " select " + neworder_key.Quoted() + ", " + newPos + ", MZN_ST_NAROC, MZN_KOMISION, MZN_DAT_NAROC,MZN_PODBOJ,MZN_KOLEKCIJA,MZN_LES,MZN_TIP,MZN_ODPIRANJE,MZN_NORMA,MZN_SIR,MZN_VIS,MZN_SIR_K,MZN_VIS_K,MZN_DEB,MZN_KOL,MZN_MODEL,MZN_KRIZI,MZN_KRTACENO,MZN_LUZENJE,MZN_POVRSINSKA,MZN_LETVE,MZN_REZKANJE,MZN_ZUNPROF,MZN_KLJUCAV,MZN_KLJPOS,MZN_NASADILA,MZN_NASPOL,MZN_STEKLO,MZN_SAMOZAP,MZN_TALNOZAP,MZN_OPOMBA2,MZN_OPOMBA1,MZN_AB_KEY,MZN_PRICE_GEN,MZN_PRICE,MZN_DISCOUNTP,MZN_VAT,MZN_DESC,MZN_TIME,MZN_TEXT,MZN_CNC_PAR,MZN_SESTAVA,MZN_PROFIL";
                                        sSql = sSql + " FROM MELUZN ";
                                        sSql = sSql + " WHERE MZN_IDX = " + iidx;

                                        // The copy runs on con1 while its reader is still open.
                                        // Because the insert runs before the delete, a failing
                                        // insert raises into the catch before that source row is
                                        // removed, and the loop stops there.
                                        SqlFunc.ExecuteCmdSqlWithConnect(sSql, con1);

                                        string sSqld = "DELETE FROM MELUZN WHERE MZN_IDX = " + iidx;
                                        SqlFunc.ExecuteCmdSql(sSqld);

                                    }
                                    dr.Close();
                                }
                            }
                            con1.Dispose();
                        }

                        // Both grids are reloaded after the loop. MELUDN is filled through
                        // FillByObdevanOdprema, not a plain Fill.
                        formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                        formOrders.mELUDNTableAdapter.FillByObdevanOdprema(formOrders.dataSet1.MELUDN);
                        SetDataGridObdevanZnColor(formOrders);
                        // The success message appears only when the loop finished without an
                        // exception.
                        MessageBoxes.ShowInfo("Podatki uspešno prenešni.");
                    }
                }
            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Returns the highest MDN_POS_KEY in MELUDN for one MZN_PODBOJ kind and one order key. The
        /// caller owns the connection and must open it first. podboj is an int written into the SQL
        /// text, while orKey goes in as a parameter.
        /// </summary>
        public static int GetLastPos(FbConnection connect, int podboj, string orKey)
        {
            int obdevanPos = 0;
            using (FbCommand cmdObdevan = new FbCommand("SELECT MAX(MDN_POS_KEY) as MDN_POS_KEY FROM MELUDN WHERE MDN_PODBOJ = " + podboj + " AND MDN_OR_KEY = @orKey", connect))
            {
                cmdObdevan.Parameters.AddWithValue("@orKey", orKey);
                using (FbDataReader drObdevan = cmdObdevan.ExecuteReader())
                {
                    // MAX returns one row even when nothing matches, with a NULL value. That NULL
                    // reaches StrToInt as an empty string, so the result for an order without
                    // positions depends on that conversion.
                    if (drObdevan.Read())
                    {
                        obdevanPos = MtConvert.StrToInt(drObdevan["MDN_POS_KEY"].ToString());
                    }
                    drObdevan.Close();
                }
            }
            return obdevanPos;
        }

        /// <summary>
        /// After a Yes confirmation, runs one UPDATE setting MZN_CONF = 0 for each grid row the
        /// user has selected. Each row is keyed by its MZN_IDX cell, so every selected row needs a
        /// non-null MZN_IDX.
        /// </summary>
        public void ReciveMnzOrder(FormOrders formOrders)
        {
            if (MessageBoxes.ShowYesNo("Ali želite prevzeti naročila", false) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (DataGridViewRow dgvr in formOrders.dgvMELUZN.Rows)
                {
                    if (dgvr.Selected)
                    {
                        SqlFunc.ExecuteCmdSql("UPDATE MELUZN SET MZN_CONF = 0 WHERE MZN_IDX = " + dgvr.Cells["MZN_IDX"].Value.ToString());
                    }
                }

                // Keeps the selection index across the reload, as in ConfirmOrderMZN.
                int staraNaroc = formOrders.mELUZNBindingSource.Position;
                formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                formOrders.mELUZNBindingSource.Position = staraNaroc;

                SetDataGridObdevanZnColor(formOrders);
            }
        }

        /// <summary>
        /// Works on the current MELUDN position, not on a MELUZN item, and uses the
        /// rbObdevanOrderSlo radio button. Holding exactly the Control key passes the extra true
        /// flag. Unlike the MELUZN variant, it only recolors the grid and does not reload it.
        /// </summary>
        public void ObdevanOrderConfirmOrder(FormOrders formOrders)
        {
            DataRowView dr = (DataRowView)formOrders.mELUDNBindingSource.Current;
            if (dr == null) { return; }

            DataRowView dro = (DataRowView)formOrders.oRDERSBindingSource.Current;
            if (dro == null) { return; }

            if (Control.ModifierKeys == System.Windows.Forms.Keys.Control)
            {
                ObdevanHelper.ConfirmMdn(dr, dro, formOrders.rbObdevanOrderSlo, true);
            }
            else
            {
                ObdevanHelper.ConfirmMdn(dr, dro, formOrders.rbObdevanOrderSlo);

            }
            SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
        }

        /// <summary>
        /// Builds the PDF for the current MELUDN position together with its ORDERS row, then
        /// recolors the grid. It has no try/catch.
        /// </summary>
        public void ObdevanOrderMailPDF(FormOrders formOrders)
        {
            DataRowView dr = (DataRowView)formOrders.mELUDNBindingSource.Current;
            if (dr == null) { return; }

            DataRowView dro = (DataRowView)formOrders.oRDERSBindingSource.Current;
            if (dro == null) { return; }


            ObdevanHelper.PDF(dr, dro, formOrders.rbObdevanOrderSlo);

            SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
        }

        /// <summary>
        /// After a Yes answer, copies the current MELUDN position back into MELUZN and deletes it
        /// from the order. The position is identified by order key, MDN_POS_KEY and MDN_PODBOJ
        /// together, because position numbers restart for each kind.
        /// </summary>
        public void TranfserFromMELUDNToMELUZN(FormOrders formOrders)
        {
            try
            {
                if (MessageBoxes.ShowYesNo("Želite vrniti trenutno izbrano pozicijo v Zbirnik naročil?") == System.Windows.Forms.DialogResult.Yes)
                {
                    DataRowView dr = (DataRowView)formOrders.oRDERSBindingSource.Current;
                    if (dr == null) { return; }
                    // The customer comes from the ORDERS row (OR_CUST), since MELUDN rows do not
                    // store one.
                    string orkey = dr["OR_KEY"].ToString();
                    string customer = dr["OR_CUST"].ToString();

                    DataRowView drMel = (DataRowView)formOrders.mELUDNBindingSource.Current;
                    if (drMel == null) { return; }
                    int poskey = MtConvert.StrToInt(drMel["MDN_POS_KEY"].ToString());
                    int podboj = MtConvert.StrToInt(drMel["MDN_PODBOJ"].ToString());
                                        

                    string sSql = " insert into MELUZN (MZN_CUST, MZN_ST_NAROC, MZN_KOMISION, MZN_DAT_NAROC,MZN_PODBOJ,MZN_KOLEKCIJA,MZN_LES,MZN_TIP,MZN_ODPIRANJE,MZN_NORMA,MZN_SIR,MZN_VIS,MZN_SIR_K,MZN_VIS_K,MZN_DEB,MZN_KOL,MZN_MODEL,MZN_KRIZI,MZN_KRTACENO,MZN_LUZENJE,MZN_POVRSINSKA,MZN_LETVE,MZN_REZKANJE,MZN_ZUNPROF,MZN_KLJUCAV,MZN_KLJPOS,MZN_NASADILA,MZN_NASPOL,MZN_STEKLO,MZN_SAMOZAP,MZN_TALNOZAP,MZN_OPOMBA2,MZN_OPOMBA1,MZN_POTRDITEV,MZN_PRENOS,MZN_TEXT,MZN_CNC_PAR,MZN_SESTAVA,MZN_PROFIL,MZN_AB_KEY,MZN_PRICE_GEN,MZN_PRICE) ";
                    // The literals 2 and 0 fill MZN_POTRDITEV and MZN_PRENOS. The returned item
                    // therefore matches the "confirmed" selection of the forward transfer and is
                    // not flagged for transfer. The column lists pair by position, as in the
                    // forward copy.
                    sSql = sSql + " select " + customer.Quoted() + ", MDN_ST_NAROC, MDN_KOMISION, MDN_DAT_NAROC,MDN_PODBOJ,MDN_KOLEKCIJA,MDN_LES,MDN_TIP,MDN_ODPIRANJE,MDN_NORMA,MDN_SIR,MDN_VIS,MDN_SIR_K,MDN_VIS_K,MDN_DEB,MDN_KOL,MDN_MODEL,MDN_KRIZI,MDN_KRTACENO,MDN_LUZENJE,MDN_POVRSINSKA,MDN_LETVE,MDN_REZKANJE,MDN_ZUNPROF,MDN_KLJUCAV,MDN_KLJPOS,MDN_NASADILA,MDN_NASPOL,MDN_STEKLO,MDN_SAMOZAP,MDN_TALNOZAP,MDN_OPOMBA2,MDN_OPOMBA1,2,0,MDN_TEXT,MDN_CNC_PAR,MDN_SESTAVA,MDN_PROFIL,MDN_AB_KEY,MDN_PRICE_GEN,MDN_PRICE";
                    sSql = sSql + " FROM MELUDN ";
                    sSql = sSql + " WHERE MDN_OR_KEY = " + orkey.Quoted() + " AND MDN_POS_KEY = " + poskey + " AND MDN_PODBOJ = " + podboj;
                    SqlFunc.ExecuteCmdSql(sSql);
                    // RemoveCurrent only marks the row as deleted in the dataset; the database
                    // delete happens at the adapter Update below. The position is read after the
                    // removal, so it refers to the row that took the removed row's place.
                    formOrders.mELUDNBindingSource.RemoveCurrent();
                    int oldPos = formOrders.mELUDNBindingSource.Position;

                    // Validate and EndEdit commit any pending grid edit before Update, so unsaved
                    // edits in MELUDN are written in the same step as the delete.
                    formOrders.Validate();
                    formOrders.mELUDNBindingSource.EndEdit();
                    formOrders.mELUDNTableAdapter.Update(formOrders.dataSet1.MELUDN);
                    // Reloading with FillByObdevanOdprema replaces the table, and the saved index
                    // is restored afterwards.
                    formOrders.mELUDNTableAdapter.FillByObdevanOdprema(formOrders.dataSet1.MELUDN);
                    formOrders.mELUDNBindingSource.Position = oldPos;
                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Prompts for an order number and searches MELUDN on MDN_ST_NAROC. Cancelling the prompt
        /// does nothing.
        /// </summary>
        public void ObdevanOrderDNFindByNumber(FormOrders formOrders)
        {
            try
            {
                string value = string.Empty;
                DialogResult result = InputBox.Show(formOrders, "Iskanje po številki naročila", "Št. naročila", ref value);
                if (result == DialogResult.OK)
                {
                    FindObdevanOrderDN(value, "MDN_ST_NAROC", formOrders);
                }
            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Prompts for a value and searches MELUDN on MDN_AB_KEY. Cancelling the prompt does
        /// nothing.
        /// </summary>
        public void ObdevanOrderDNFindByAB(FormOrders formOrders)
        {
            try
            {
                string value = string.Empty;
                DialogResult result = InputBox.Show(formOrders, "Iskanje po AB", "AB številka", ref value);
                if (result == DialogResult.OK)
                {
                    FindObdevanOrderDN(value, "MDN_AB_KEY", formOrders);
                }

            }
            catch (SystemException es)
            {
                MessageBoxes.ShowErrorException(es);
            }
        }

        /// <summary>
        /// Lists the distinct order keys whose MELUDN rows have field equal to value. The column
        /// name is placed directly into the SQL text, while value is a parameter; this file only
        /// passes MDN_ST_NAROC and MDN_AB_KEY. The outcome depends on the count: none gives a
        /// message, one moves to that order, and several list the keys.
        /// </summary>
        public void FindObdevanOrderDN(string value, string field, FormOrders formOrders)
        {
            int orderCount = 0;
            string orderKey = string.Empty;
            System.Collections.Generic.List<string> orderKeys = new System.Collections.Generic.List<string>();

            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (FbCommand cmd = new FbCommand("SELECT DISTINCT MDN_OR_KEY FROM MELUDN WHERE " + field + " = @value", con))
                {
                    cmd.Parameters.AddWithValue("@value", value);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // orderKey keeps the last key read; it is used only when exactly one
                            // key exists.
                            orderKey = dr["MDN_OR_KEY"].ToString();
                            orderKeys.Add(dr["MDN_OR_KEY"].ToString());
                            orderCount++;
                        }
                        dr.Close();
                    }
                }
                con.Dispose();

                if (orderCount == 0)
                {
                    // The message text depends on the field. For any field other than the two
                    // handled here, no message is shown, only the recolor.
                    if (field == "MDN_ST_NAROC")
                    {
                        MessageBoxes.ShowInfo("Številka naročila " + value + " ne obstaja v delovnem nalogu!");
                    }
                    else if(field == "MDN_AB_KEY")
                    {
                        MessageBoxes.ShowInfo("Potrditev naročila " + value + " ne obstaja v delovnem nalogu!");
                    }
                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
                else if (orderCount == 1)
                {
                    // Navigation only happens when the MELUDN binding source has a current row.
                    // Otherwise the method returns without moving.
                    DataRowView dr = (DataRowView)formOrders.mELUDNBindingSource.Current;
                    if (dr == null) { return; }
                    // SetPos moves the form to the found order, then the first outer tab and the
                    // sixth inner tab (index 5) are shown.
                    formOrders.SetPos(orderKey);
                    formOrders.tabControl1.SelectedIndex = 0;
                    formOrders.tabControl2.SelectedIndex = 5;
                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
                else if (orderCount > 1)
                {
                    // Joins the keys one per line with no trailing newline. For example, keys A
                    // and B give "A", a newline, then "B".
                    string keyLines = string.Empty;
                    foreach (string key in orderKeys)
                    {
                        if (string.IsNullOrEmpty(keyLines))
                            keyLines = key;
                        else
                            keyLines = keyLines + Environment.NewLine + key;
                    }

                    if (field == "MDN_ST_NAROC")
                    {
                        MessageBoxes.ShowInfo("Številka naročila " + value + " se nahaja v delovnih nalogih: " +
                            Environment.NewLine + Environment.NewLine + keyLines);
                    }
                    else if (field == "MDN_AB_KEY")
                    {
                        MessageBoxes.ShowInfo("Potrditev naročila " + value + " se nahaja v delovnih nalogih: " +
                            Environment.NewLine + Environment.NewLine + keyLines);
                    }
                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
            }
        }
    }
}
