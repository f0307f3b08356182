/*
 * Event handlers and helpers for the order form's Obdevan grids. They filter the rows by year, by
 * tab or by confirmation state, relabel the columns, colour the rows by status and total time and
 * price. They also export the selected confirmations to PDF, mail them, change delivery dates in
 * bulk and record shipments. Most methods take the FormOrders instance and work directly on its
 * grids, binding sources, table adapters and labels, so they must run on the UI thread after the
 * form's data is loaded. Row colouring is reapplied after every reload, because a refill leaves
 * new rows with their default style. Errors are mostly caught as SystemException and shown in a
 * message box rather than thrown.
 */
using FastReport.Export.Pdf;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        #region TabControlObdevan 

        /// <summary>
        /// Uses the selected tab's caption as a year and limits the confirmation list to it. A
        /// caption that is not a number makes Convert throw, and that error is shown in the catch.
        /// A SelectedIndex of -1 (no tab selected) leaves the current filter as it is.
        /// </summary>
        public void tabControlMELUAB_Selected(FormOrders formOrders, object sender, TabControlEventArgs e)
        {
            try
            {
                if (formOrders.tabControlMELUAB.SelectedIndex == -1)
                {
                    return;
                }

                int year = Convert.ToInt16(formOrders.tabControlMELUAB.TabPages[formOrders.tabControlMELUAB.SelectedIndex].Text);

                // For caption "2023" the bounds are 2022-12-31 00:00 and 2024-01-01 00:00. Both
                // comparisons are strict, so a date stored at midnight on 2022-12-31 is excluded
                // and every date of 2023 up to the last tick of Dec 31 is kept.
                DateTime min = new DateTime(year - 1, 12, 31, 0, 0, 0);
                DateTime max = new DateTime(year + 1, 1, 1, 0, 0, 0);

                formOrders.mELUABBindingSource.Filter = " ( MAB_DATE > '" + min + "' AND MAB_DATE < '" + max + "' )";


            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Instance wrapper so callers holding an ObdevanOrders can use the static colouring.
        /// </summary>
        public void SetDataGridObdevanABColor2(VellavikGridView dgvMELUAB)
        {
            SetDataGridObdevanABColor(dgvMELUAB);
        }

        /// <summary>
        /// Gives every row a background colour by checking its status in a fixed order, and the
        /// first match wins. A full quantity match gives steel blue, over-quantity gives lavender,
        /// a non-empty msu gives green, a non-empty p gives bisque, an empty msf gives coral, and
        /// anything else gives lemon. SelectionBackColor is set to the same colour so selected rows
        /// keep their status colour.
        /// </summary>
        public static void SetDataGridObdevanABColor(VellavikGridView dgvMELUAB)
        {
            try
            {

                foreach (DataGridViewRow dr in dgvMELUAB.Rows)
                {
                    // A null cell value makes ToString throw, and the catch then stops the loop,
                    // so the remaining rows keep whatever colour they had before.
                    string msu = dr.Cells["dataGridViewTextBoxColumn86"].Value.ToString();             //msu

                    string p = dr.Cells["MDN_OR_KEY"].Value.ToString();                                 //p

                    string msf = dr.Cells["MDN_ST_NAROC"].Value.ToString();                             //msf

                    int kol = MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn88"].Value.ToString());    //kol

                    int mkm = MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn89"].Value.ToString());    //mkm

                    // The quantity checks only apply when mkm is at least 1. For example, kol=5
                    // and mkm=5 gives steel blue, and kol=6 and mkm=5 gives lavender, whatever the
                    // text cells hold. kol=3 and mkm=5, or mkm=0, falls through to the text checks
                    // below.
                    if (mkm >= 1 && kol == mkm)     //kol
                    {
                        dr.DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        dr.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;

                    }
                    else if (mkm >= 1 && kol > mkm) //kol
                    {
                        dr.DefaultCellStyle.BackColor = Color.Lavender;
                        dr.DefaultCellStyle.SelectionBackColor = Color.Lavender;
                    }
                    else if (!string.IsNullOrEmpty(msu))
                    {
                        dr.DefaultCellStyle.BackColor = Color.LightGreen;
                        dr.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                    }
                    else if (!string.IsNullOrEmpty(p))
                    {
                        dr.DefaultCellStyle.BackColor = Color.Bisque;
                        dr.DefaultCellStyle.SelectionBackColor = Color.Bisque;
                    }
                    else if (string.IsNullOrEmpty(msf))
                    {
                        dr.DefaultCellStyle.BackColor = Color.LightCoral;
                        dr.DefaultCellStyle.SelectionBackColor = Color.LightCoral;
                    }
                    else
                    {
                        dr.DefaultCellStyle.BackColor = Color.LemonChiffon;
                        dr.DefaultCellStyle.SelectionBackColor = Color.LemonChiffon;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// For each selected confirmation row it builds the report, exports it to PDF, looks up the
        /// customer's name and address and sends a mail with the file attached. Rows are processed
        /// one after another, so a failure in one row stops the remaining rows, and the catch
        /// reports it.
        /// </summary>
        public void ObdevanAbMailPdf(FormOrders formOrders)
        {
            try
            {
                foreach (DataGridViewRow dr in formOrders.dgvMELUAB.Rows)
                {
                    if (dr.Selected)
                    {
                        string body = string.Empty;
                        string subject = string.Empty;

                        string MAB_KEY = dr.Cells["MAB_KEY"].Value.ToString();
                        string fName = string.Empty;

                        // Report path and Report live on shared static ObdevanHelper state and are
                        // renewed per row, so each PDF starts from a new report.
                        ObdevanHelper.ReportPath = Path.Combine(Global.Params.FrxPath, "AB.frx");
                        ObdevanHelper.Report = new FastReport.Report();

                        // S podajanjem vrednosti spremenljivk za select stavek
                        string cmd = Print.GetSql(MAB_KEY, dr.Cells["MAB_CUST"].Value.ToString());

                        // When Prepare returns false the row is skipped silently: no PDF is
                        // written and no mail is sent.
                        if (ObdevanHelper.Prepare(cmd, false, MAB_KEY))
                        {
                            ObdevanHelper.Report.Prepare();

                            // export to PDF
                            var pdfExport = new PDFExport();

                            // The file name comes from the key, so MAB_KEY "123" gives "AB123.pdf"
                            // in the configured PDF folder. Exporting the same key again targets
                            // the same path.
                            fName = Path.Combine(Settings.ObdevanZNPathPDF, "AB" + MAB_KEY + ".pdf");

                            ObdevanHelper.Report.Export(pdfExport, fName);

                            // Prejemnik
                            string strKome = string.Empty;
                            string mailTo = string.Empty;

                            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                            {
                                cn.Open();
                                // The customer is looked up by a bound parameter, not by
                                // concatenation. If no customer row is found, both the name and
                                // the address stay empty and SendMail is still called with them.
                                FbCommand cmd1 = new FbCommand(" SELECT CUST_NAME1, CUST_EMAIL " +
                                                                  " FROM CUSTOMERS " +
                                                                  " WHERE CUST_KEY = @CUST_KEY", cn);
                                cmd1.Parameters.Add("@CUST_KEY", dr.Cells["MAB_CUST"].Value.ToString());
                                FbDataReader dr2 = cmd1.ExecuteReader();
                                if (dr2.Read())
                                {
                                    strKome = dr2["CUST_NAME1"].ToString();
                                    mailTo = dr2["CUST_EMAIL"].ToString();
                                }
                                dr2.Close();
                                cmd1 = null;
                            }
                            string language = Print.GetCustomerLanguage(dr.Cells["MAB_CUST"].Value.ToString());
                            // Only the exact language code "_DEU" selects the first subject and
                            // body pair. Every other value, including an empty one, gets the
                            // second pair. The bodies use <BR/> tags, so they are meant to be sent
                            // as HTML.
                            if (language == "_DEU")
                            {
                                subject = "Auftragsbestätigung " + MAB_KEY;
                                body = "Sehr geehrte Damen und Herren!<BR/><BR/>" +
                                       "Danke für ihre Bestellung.<BR/>Wir senden Ihnen" +
                                       " Auftragsbestätigung!<BR/>" +
                                       "Bitte schicken Sie mir eine kurze " +
                                       "Bestätigung oder Korrektur wenn mit AB etwas " +
                                       "nicht stimmt.<BR/><BR/>" + "Obdevan d.o.o.";
                            }
                            else
                            {
                                subject = "Potrditev naročila " + MAB_KEY;
                                body = "Spoštovani!<BR/><BR/>Pošiljamo vam potrditev naročila!" +
                                       "<BR/><BR/>Obdevan d.o.o.";
                            }

                            ObdevanHelper.SendMail(fName, subject, body, strKome, mailTo);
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
        /// Sets the same delivery date on every selected confirmation, then reloads the table while
        /// keeping the current cell, the scroll position and the selection. The dialog is preloaded
        /// with the delivery date of the first selected row that has one, or with an empty string
        /// if there is none.
        /// </summary>
        public void ObdevanAbChangeDate(FormOrders formOrders)
        {
            try
            {
                string strDate = string.Empty;

                using (FormSelectDate frm = new FormSelectDate())
                {

                    //Get Selected Date
                    foreach (DataGridViewRow dr in formOrders.dgvMELUAB.Rows)
                    {
                        if (dr.Selected && !string.IsNullOrEmpty(dr.Cells["MAB_DATE_DEL"].Value.ToString()))
                        {
                            strDate = dr.Cells["MAB_DATE_DEL"].Value.ToString();
                            break;
                        }
                    }

                    frm.Date = strDate;
                    frm.ShowDialog();
                    // The date is read back before DialogResult is checked, but it is only used on
                    // OK. An empty or unparseable date makes Convert.ToDateTime throw before the
                    // first update, so nothing is written in that case.
                    strDate = frm.Date;

                    //Set dates
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        int columnIndex = 0;
                        int rowIndex = 0;
                        int firstVisibleRow = 0;

                        // The position is captured before Fill, because refilling the table
                        // rebinds the grid and resets the current cell, the selection and the
                        // scrolling.
                        if (formOrders.dgvMELUAB.CurrentCell != null)
                        {
                            columnIndex = formOrders.dgvMELUAB.CurrentCell.ColumnIndex;
                            rowIndex = formOrders.dgvMELUAB.CurrentCell.RowIndex;
                            firstVisibleRow = formOrders.dgvMELUAB.FirstDisplayedScrollingRowIndex;
                        }
                        // The keys of the selected rows are kept because the DataGridViewRow
                        // objects are replaced by the refill. Each key is used after the reload to
                        // select its row again.
                        List<string> selectedkeys = new List<string>();

                        foreach (DataGridViewRow dr in formOrders.dgvMELUAB.Rows)
                        {
                            if (dr.Selected)
                            {
                                selectedkeys.Add(dr.Cells["MAB_KEY"].Value.ToString());
                                CollectionParametersSql values = new CollectionParametersSql();
                                values.Add(new ParametriSql("MAB_DATE_DEL", Convert.ToDateTime(strDate)));
                                values.Add(new ParametriSql("MAB_KEY", dr.Cells["MAB_KEY"].Value.ToString()));
                                // Each selected row gets its own parameterized UPDATE, so a
                                // failure part-way leaves the earlier rows already changed. The
                                // Fill below is then skipped by the catch.
                                SqlFunc.ExecuteCmdSql(" UPDATE MELUAB SET MAB_DATE_DEL = @MAB_DATE_DEL where MAB_KEY = @MAB_KEY", values, true);
                            }
                        }
                        formOrders.mELUABTableAdapter.Fill(formOrders.dataSet1.MELUAB);

                        if (formOrders.dgvMELUAB.CurrentCell != null)
                        {
                            // The old cell is restored only when rows exist and that cell is
                            // visible. If it is not visible, only the scroll position is restored.
                            if (formOrders.dgvMELUAB.Rows.Count > 0 && (formOrders.dgvMELUAB[columnIndex, rowIndex]).Visible)
                            {
                                formOrders.dgvMELUAB.CurrentCell = formOrders.dgvMELUAB[columnIndex, rowIndex];
                            }
                            formOrders.dgvMELUAB.FirstDisplayedScrollingRowIndex = firstVisibleRow;
                        }

                        foreach (DataGridViewRow dr in formOrders.dgvMELUAB.Rows)
                        {
                            if (selectedkeys.Contains(dr.Cells["MAB_KEY"].Value.ToString()))
                            {
                                dr.Selected = true;
                            }
                        }
                        ObdevanOrders.SetDataGridObdevanABColor(formOrders.dgvMELUAB);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion
        #region SELECT INDEX CHANGED 

        /// <summary>
        /// Switches the work-order grid between its four tabs, matched by tab name. It sets a
        /// filter on MZN_PODBOJ (none, 0, 1 or 2) combined with the confirmation checkbox, relabels
        /// the headers, and recomputes time and price for the current row. A tab whose name matches
        /// none of the four leaves the filter and headers unchanged.
        /// </summary>
        public void tabControlObdevan_SelectedIndexChanged(FormOrders formOrders)
        {
            try
            {
                if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanVse")
                {
                    formOrders.mELUZNBindingSource.RemoveFilter();
                    // Convert.ToInt16 of the checkbox state gives 1 when it is checked and 0 when
                    // it is not, so the filter reads "MZN_CONF = 1" or "MZN_CONF = 0".
                    formOrders.mELUZNBindingSource.Filter = "MZN_CONF = " + Convert.ToInt16(formOrders.chbShowObdevanConf.Checked);
                    GetColumnName(-1, ObdevanTypes.MZN, formOrders);
                }
                else if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanKrila")
                {
                    formOrders.mELUZNBindingSource.Filter = "MZN_PODBOJ = 0 AND MZN_CONF = " + Convert.ToInt16(formOrders.chbShowObdevanConf.Checked);
                    // The header index picks the part before or after a slash in the stored header
                    // text. Part 0 is used for the first and fourth tabs, part 1 for the third,
                    // and -1 for the whole text.
                    GetColumnName(0, ObdevanTypes.MZN, formOrders);
                }
                else if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanPodboji")
                {
                    formOrders.mELUZNBindingSource.Filter = "MZN_PODBOJ = 1 AND MZN_CONF = " + Convert.ToInt16(formOrders.chbShowObdevanConf.Checked);
                    GetColumnName(1, ObdevanTypes.MZN, formOrders);
                }
                else if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanObloge")
                {
                    formOrders.mELUZNBindingSource.Filter = "MZN_PODBOJ = 2 AND MZN_CONF = " + Convert.ToInt16(formOrders.chbShowObdevanConf.Checked);
                    GetColumnName(0, ObdevanTypes.MZN, formOrders);
                }
                // The totals are cleared before the null checks, so a tab without a current row
                // still shows reset values. The early returns also skip the recolouring below.
                ResetTimePriceZN(formOrders);

                DataRowView rvMELUZN = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (rvMELUZN == null)
                {
                    return;
                }

                DataRowView rvOrder = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (rvOrder == null)
                {
                    return;
                }

                CalculateTimePriceZN(formOrders, rvMELUZN, rvOrder);

                SetDataGridObdevanZnColor(formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Does the same for the delivery-order grid, but without the confirmation filter. It also
        /// enables the New and Copy buttons only on the three typed tabs, because the all-rows tab
        /// has no single type to create rows with.
        /// </summary>
        public void tabControlObdevanDn_SelectedIndexChanged(FormOrders formOrders)
        {
            try
            {
                if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnVse")
                {
                    formOrders.mELUDNBindingSource.RemoveFilter();
                    GetColumnName(-1, ObdevanTypes.MDN, formOrders);
                    formOrders.btnObdevanOrderNew.Enabled = false;
                    formOrders.btnObdevanOrderCopy.Enabled = false;

                }
                else if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnKrila")
                {
                    formOrders.mELUDNBindingSource.Filter = "MDN_PODBOJ = 0";
                    GetColumnName(0, ObdevanTypes.MDN, formOrders);
                    formOrders.btnObdevanOrderNew.Enabled = true;
                    formOrders.btnObdevanOrderCopy.Enabled = true;

                }
                else if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnPodboji")
                {
                    formOrders.mELUDNBindingSource.Filter = "MDN_PODBOJ = 1";
                    GetColumnName(1, ObdevanTypes.MDN, formOrders);
                    formOrders.btnObdevanOrderNew.Enabled = true;
                    formOrders.btnObdevanOrderCopy.Enabled = true;

                }
                else if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnObloge")
                {
                    formOrders.mELUDNBindingSource.Filter = "MDN_PODBOJ = 2";
                    GetColumnName(0, ObdevanTypes.MDN, formOrders);
                    formOrders.btnObdevanOrderNew.Enabled = true;
                    formOrders.btnObdevanOrderCopy.Enabled = true;
                }
                // As in the work-order handler, the reset runs first, and both the calculation and
                // the recolouring need a current row in both the delivery-order and the order
                // binding sources.
                ResetTimePriceDN(formOrders);

                DataRowView rvMELUDN = (DataRowView)formOrders.mELUDNBindingSource.Current;
                if (rvMELUDN == null)
                {
                    return;
                }

                DataRowView rvOrder = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (rvOrder == null)
                {
                    return;
                }

                CalculateTimePriceDN(formOrders, rvMELUDN, rvOrder);

                SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Writes the quantity-weighted sums of time and price over the rows currently in the
        /// chosen grid to its two labels. For example, rows with time 1.5 and quantity 2 and with
        /// time 0.5 and quantity 4 give 1.5×2 + 0.5×4 = 5. An empty grid leaves the labels
        /// untouched, keeping their previous values.
        /// </summary>
        public void CalculateMznMdnTimeAndMznMdnPriceGen(FormOrders formOrders, ObdevanTypes obdevanType)
        {
            double sumMZN_TIME = 0;
            double sumMZN_PRICE_GEN = 0;

            if (obdevanType == ObdevanTypes.MZN)
            {
                if (formOrders.dgvMELUZN.Rows.Count > 0)
                {
                    formOrders.lblSumMZN_TIMEValue.Text = "0";
                    formOrders.lblSumMZN_PRICE_GENValue.Text = "0";

                    foreach (DataGridViewRow dr in formOrders.dgvMELUZN.Rows)
                    {
                        // A null time or price cell is skipped. The quantity cell is not checked,
                        // so a null quantity makes ToString throw, and this method has no catch,
                        // so the exception reaches the caller.
                        if (dr.Cells["MZN_TIME"].Value != null)
                        {
                            sumMZN_TIME += MtConvert.StrToFloatCC(dr.Cells["MZN_TIME"].Value.ToString()) *
                                           MtConvert.StrToFloatCC(dr.Cells["MZN_KOL"].Value.ToString());
                        }
                        if (dr.Cells["MZN_PRICE_GEN"].Value != null)
                        {
                            sumMZN_PRICE_GEN += MtConvert.StrToFloatCC(dr.Cells["MZN_PRICE_GEN"].Value.ToString()) *
                                                MtConvert.StrToFloatCC(dr.Cells["MZN_KOL"].Value.ToString());
                        }
                    }
                    formOrders.lblSumMZN_TIMEValue.Text = sumMZN_TIME.ToString();
                    // Time is shown with the default number format, and price with N2, which gives
                    // two decimals and culture-specific group separators.
                    formOrders.lblSumMZN_PRICE_GENValue.Text = sumMZN_PRICE_GEN.ToString("N2");
                    return;
                }
            }
            else if (obdevanType == ObdevanTypes.MDN)
            {
                if (formOrders.dgvMELUDN.Rows.Count > 0)
                {
                    formOrders.lblSumMDN_TIMEValue.Text = "0";
                    formOrders.lblSumMDN_PRICE_GENValue.Text = "0";

                    foreach (DataGridViewRow dr in formOrders.dgvMELUDN.Rows)
                    {
                        if (dr.Cells["dataGridViewTextBoxColumn43"].Value != null)
                        {
                            sumMZN_TIME += MtConvert.StrToFloatCC(dr.Cells["dataGridViewTextBoxColumn43"].Value.ToString()) *
                                            MtConvert.StrToFloatCC(dr.Cells["dataGridViewTextBoxColumn18"].Value.ToString());
                        }
                        if (dr.Cells["dataGridViewTextBoxColumn36"].Value != null)
                        {
                            sumMZN_PRICE_GEN += MtConvert.StrToFloatCC(dr.Cells["dataGridViewTextBoxColumn36"].Value.ToString()) *
                                                MtConvert.StrToFloatCC(dr.Cells["dataGridViewTextBoxColumn18"].Value.ToString());
                        }
                    }
                    formOrders.lblSumMDN_TIMEValue.Text = sumMZN_TIME.ToString();
                    formOrders.lblSumMDN_PRICE_GENValue.Text = sumMZN_PRICE_GEN.ToString("N2");
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first MELUSIFRANT row that matches the key and type, or
        /// an empty string when nothing matches. msfKey is inserted into the filter without quotes,
        /// so it must be a value the DataTable expression syntax accepts as written.
        /// </summary>
        private string GetNameComboBox(string msfKey, int msfType)
        {
            DataRow[] rw = ObdevanHelper.dtMELUSIFRANT.Select("MSF_KEY = " + msfKey + " AND MSF_TYPE = " + msfType);
            if (rw != null)
            {
                if (rw.Length > 0)
                {
                    return (rw[0].ItemArray[0].ToString());
                }
                else
                {
                    return "";
                }

            }
            return "";
        }

        /// <summary>
        /// Sets each column header from the form's header-text map for the grid. With -1 every
        /// header gets its full stored text. Otherwise, a stored text containing a slash is split
        /// and the given part is shown: "A/B" shows "A" for 0 and "B" for 1. Texts without a slash
        /// are shown whole. A text with a slash always splits into at least two parts, so indices 0
        /// and 1 both exist.
        /// </summary>
        private void GetColumnName(int partOfString, ObdevanTypes obdevanType, FormOrders formOrders)
        {
            if (obdevanType == ObdevanTypes.MZN)
            {
                foreach (DataGridViewColumn c in formOrders.dgvMELUZN.Columns)
                {
                    if (partOfString == -1)
                    {
                        formOrders.dgvMELUZN.Columns[c.Name].HeaderText = formOrders.columnNameMELUZN[c.Name];
                        continue;
                    }
                    if (formOrders.columnNameMELUZN[c.Name].Contains("/"))
                        formOrders.dgvMELUZN.Columns[c.Name].HeaderText = formOrders.columnNameMELUZN[c.Name].Split('/')[partOfString];
                    else
                        formOrders.dgvMELUZN.Columns[c.Name].HeaderText = formOrders.columnNameMELUZN[c.Name];
                }
            }
            else if (obdevanType == ObdevanTypes.MDN)
            {
                foreach (DataGridViewColumn c in formOrders.dgvMELUDN.Columns)
                {
                    if (partOfString == -1)
                    {
                        formOrders.dgvMELUDN.Columns[c.Name].HeaderText = formOrders.columnNameMELUDN[c.Name];
                        continue;
                    }

                    if (formOrders.columnNameMELUDN[c.Name].Contains("/"))
                        formOrders.dgvMELUDN.Columns[c.Name].HeaderText = formOrders.columnNameMELUDN[c.Name].Split('/')[partOfString];
                    else
                        formOrders.dgvMELUDN.Columns[c.Name].HeaderText = formOrders.columnNameMELUDN[c.Name];
                }
            }
        }

        /// <summary>
        /// Applies the value chosen in the shared listBox field to the current work-order cell,
        /// returns focus to the grid and hides the list. It then enables Save, because the cell now
        /// holds an unsaved edit. It needs a current cell, or the assignment throws.
        /// </summary>
        private void listBoxMZN_Click(object sender, EventArgs e, FormOrders formOrders)
        {
            formOrders.dgvMELUZN.CurrentCell.Value = listBox.SelectedValue;
            formOrders.dgvMELUZN.Focus();
            listBox.Hide();
            formOrders.btnSaveMELUZN.Enabled = true;
        }

        /// <summary>
        /// Same as the work-order version for the delivery-order grid, but it enables the
        /// delivery-order Save button instead.
        /// </summary>
        private void listBoxMDN_Click(object sender, EventArgs e, FormOrders formOrders)
        {
            formOrders.dgvMELUDN.CurrentCell.Value = listBox.SelectedValue;
            formOrders.dgvMELUDN.Focus();
            listBox.Hide();
            formOrders.btnObdevanOrderSave.Enabled = true;
        }

        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the selection to the item under the pointer, so the list follows hovering.
            // Away from any item, IndexFromPoint returns ListBox.NoMatches (-1), which clears the
            // selection.
            listBox.SelectedIndex = listBox.IndexFromPoint(e.Location);
        }

        public void HideList()
        {
            // The listBox field may not be created yet, so the null check lets this be called at
            // any time.
            if (listBox != null)
            {
                listBox.Hide();
            }
        }

        /// <summary>
        /// Opens the CNC parameter editor on the text of the sender, which must be a TextBox or the
        /// cast throws. It returns the edited value on OK and null on any other result. The value
        /// is read inside the using block, before the form is disposed.
        /// </summary>
        public ObdevanCncPar ShowObdevanCncPar(object sender)
        {
            using (FormObdevanCncPar frm = new FormObdevanCncPar())
            {
                frm.Value = ObdevanCncPar.Parse(((TextBox)sender).Text, false);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return frm.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Records a shipment on the chosen date for every selected delivery-order row that is not
        /// yet fully shipped. It then refreshes those rows' shipped totals in memory and reloads
        /// the shipment grid. All inserts share one transaction, so they are either all committed
        /// or all rolled back.
        /// </summary>
        public void VOdpremo(VellavikGridView dgvMELUDN, FormOrders formOrders)
        {
            using (FormSelectDate frm = new FormSelectDate())
            {
                string strDate = string.Empty;
                frm.ShowDialog();
                strDate = frm.Date;
                if (frm.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                        {
                            con.Open();
                            FbCommand cmd = con.CreateCommand();
                            FbTransaction transaction = con.BeginTransaction();
                            cmd.Connection = con;
                            cmd.Transaction = transaction;

                            try
                            {
                                foreach (DataGridViewRow dr in dgvMELUDN.Rows)
                                {
                                    // Only rows whose shipped count is below the ordered count get
                                    // a row. Ordered 10 with 4 shipped inserts 6, and ordered 10
                                    // with 10 shipped inserts nothing.
                                    if (dr.Selected && MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn82"].Value.ToString()) < MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn18"].Value.ToString()))
                                    {
                                        // The one command is reused for every row, so its
                                        // parameters are cleared before each row's values are
                                        // added.
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.Add("@MOD_OR_KEY", dr.Cells["dataGridViewTextBoxColumn1"].Value.ToString());
                                        cmd.Parameters.Add("@MOD_POS_KEY", dr.Cells["dataGridViewTextBoxColumn2"].Value.ToString());
                                        cmd.Parameters.Add("@MOD_PODBOJ", dr.Cells["dataGridViewTextBoxColumn6"].Value.ToString());
                                        int MOD_KOL = MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn18"].Value.ToString()) -
                                                      MtConvert.StrToInt(dr.Cells["dataGridViewTextBoxColumn82"].Value.ToString());
                                        cmd.Parameters.Add("@MOD_KOL", MOD_KOL);
                                        cmd.Parameters.Add("@MOD_DATE_ODPREMA_P", Convert.ToDateTime(strDate));
                                        cmd.CommandText = "INSERT INTO MELUODPREMA2(MOD_OR_KEY, MOD_POS_KEY,MOD_PODBOJ,MOD_KOL,MOD_DATE_ODPREMA_P) " +
                                                          "VALUES(@MOD_OR_KEY, @MOD_POS_KEY, @MOD_PODBOJ, @MOD_KOL, @MOD_DATE_ODPREMA_P)";
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                                transaction.Commit();
                                con.Dispose();
                            }
                            catch (SystemException ex)
                            {
                                // After a rollback the error is shown here and not rethrown, so
                                // the totals below are still re-read and reflect only what is
                                // stored.
                                transaction.Rollback();
                                con.Dispose();
                                MessageBoxes.ShowErrorException(ex);
                            }
                        }

                        // A new connection is opened for the read-back of the totals. Each
                        // selected row's stored shipment quantities are summed by order, position
                        // and type key.
                        using (FbConnection con2 = new FbConnection(Global.DB.ConnectionString))
                        {
                            con2.Open();
                            foreach (DataGridViewRow dr in dgvMELUDN.Rows)
                            {
                                if (dr.Selected)
                                {
                                    int MOD_KOL_MELUODPREMA = 0;
                                    using (FbCommand cmd2 = new FbCommand(" SELECT sum(MOD_KOL) as MOD_KOL " +
                                                                    " FROM MELUODPREMA2 " +
                                                                    " WHERE MOD_OR_KEY = @MOD_OR_KEY" +
                                                                    " AND " +
                                                                    " MOD_POS_KEY = @MOD_POS_KEY" +
                                                                    " AND " +
                                                                    " MOD_PODBOJ = @MOD_PODBOJ", con2))
                                    {
                                        cmd2.Parameters.Add("@MOD_OR_KEY", dr.Cells["dataGridViewTextBoxColumn1"].Value.ToString());
                                        cmd2.Parameters.Add("@MOD_POS_KEY", dr.Cells["dataGridViewTextBoxColumn2"].Value.ToString());
                                        cmd2.Parameters.Add("@MOD_PODBOJ", dr.Cells["dataGridViewTextBoxColumn6"].Value.ToString());

                                        using (FbDataReader dr2 = cmd2.ExecuteReader())
                                        {
                                            if (dr2.Read())
                                            {
                                                MOD_KOL_MELUODPREMA = MtConvert.StrToInt(dr2["MOD_KOL"].ToString());
                                            }
                                            dr2.Close();
                                        }
                                    }

                                    DataRow[] rws2 = formOrders.dataSet1.MELUDN.Select("MDN_OR_KEY = " + dr.Cells["dataGridViewTextBoxColumn1"].Value.ToString().Quoted() +
                                                                                        " AND MDN_POS_KEY = " + dr.Cells["dataGridViewTextBoxColumn2"].Value.ToString().Quoted() +
                                                                                        " AND MDN_PODBOJ =" + dr.Cells["dataGridViewTextBoxColumn6"].Value.ToString().Quoted());
                                    foreach (DataRow rw2 in rws2)
                                    {
                                        // The total is written into every in-memory row with the
                                        // same three keys, so the grid shows it without reloading
                                        // the whole table.
                                        rw2["MOD_KOL_MELUODPREMA"] = MOD_KOL_MELUODPREMA;
                                    }
                                }
                            }
                            con2.Dispose();
                        }

                        // AcceptChanges marks these in-memory edits as unchanged, so a later
                        // adapter update does not try to write the shipped totals back.
                        formOrders.dataSet1.MELUDN.AcceptChanges();
                        FillObdevanOdprema2(formOrders);
                        SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }

        public void FillObdevanOdprema2(FormOrders formOrders)
        {
            FillObdevanOdprema(formOrders);
        }

        /// <summary>
        /// Reloads the shipment table with the query built by GetSelect and rebinds its grid. It
        /// then applies the stored layout, selects the first row and recolours the grid. The
        /// headers are hidden and the grid is unbound while the fill runs, then restored
        /// afterwards.
        /// </summary>
        public static void FillObdevanOdprema(FormOrders formOrders)
        {

            try
            {
                formOrders.dgvMELUODPREMA2.ColumnHeadersVisible = false;
                formOrders.dgvMELUODPREMA2.DataSource = null;

                // ClearBeforeFill makes each fill replace the table's rows instead of appending to
                // them.
                formOrders.mELUODPREMA2TableAdapter.ClearBeforeFill = true;
                formOrders.mELUODPREMA2BindingSource.DataSource = formOrders.dataSet1;
                string sqlString = GetSelect(formOrders);

                // The code relies on the first Fill assigning Adapter.SelectCommand. When it is
                // still null, one default fill runs first so that its CommandText can be replaced,
                // and the table is then filled again with the custom query.
                if (formOrders.mELUODPREMA2TableAdapter.Adapter.SelectCommand == null)
                {
                    formOrders.mELUODPREMA2TableAdapter.Fill(formOrders.dataSet1.MELUODPREMA2);
                    formOrders.mELUODPREMA2TableAdapter.Adapter.SelectCommand.CommandText = sqlString;
                    formOrders.mELUODPREMA2TableAdapter.Fill(formOrders.dataSet1.MELUODPREMA2);
                }
                else
                {
                    formOrders.mELUODPREMA2TableAdapter.Adapter.SelectCommand.CommandText = sqlString;
                    formOrders.mELUODPREMA2TableAdapter.Fill(formOrders.dataSet1.MELUODPREMA2);
                }

                formOrders.dgvMELUODPREMA2.DataSource = formOrders.mELUODPREMA2BindingSource;
                formOrders.formSettings.LoadGridSettings(16, formOrders.dgvMELUODPREMA2, false);
                formOrders.dgvMELUODPREMA2.ColumnHeadersVisible = true;
                formOrders.dgvMELUODPREMA2.MultiSelect = true;

                if (formOrders.dgvMELUODPREMA2.Rows.Count > 0)
                {
                    formOrders.dgvMELUODPREMA2.Rows[0].Selected = true;
                    formOrders.dgvMELUODPREMA2.FirstDisplayedScrollingRowIndex = 0;
                }
                SetDataGridObdevanOdpremaColor(formOrders);
                // Save is disabled because freshly loaded rows have no pending edits.
                formOrders.btnSaveObdevanOdprema2.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion
    }
}
