/*
 * Shows the MELUZN grid of FormOrders and the ZN time and price breakdown beside it, and handles
 * that grid's double-click, colouring, description text and cell validation. CalculateTimePriceZN
 * first runs CalculateGenerateTimeAndPrice.Calculate and then reads its static dicTime and
 * dicPrice dictionaries, so they must be filled before the labels are set. The customer lookup
 * shares its current value through CellValue2.Value2 only while the dialog is open. Status toggles
 * on double-click are written to the database at once and then the rows are recoloured, while CNC
 * parameter and description changes only enable the save button.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using VelraLin;
using MelbeMex;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        /// <summary>
        /// Gets the customer's price code, runs the shared time and price calculation for the MZN
        /// type, and then runs the MZN total calculation. After that it copies each column caption
        /// and its time and price into the ZN breakdown labels. The labels are keyed by MELUZN
        /// column names, so a key missing from the caption map or either dictionary throws
        /// KeyNotFoundException, which this method does not catch.
        /// </summary>
        public void CalculateTimePriceZN(FormOrders formOrders, DataRowView currentObdevanZN, DataRowView currentOrders)
        {
            int cenaSif;
            // The price code comes from the row's MZN_CUST customer and is passed to Calculate so
            // prices follow that customer's price list.
            cenaSif = CUSTOMER.GetCenaSif(currentObdevanZN["MZN_CUST"].ToString());
            // Calculate must run before the label code below, which reads its results from the
            // static dicTime and dicPrice dictionaries; those dictionaries are shared, so they
            // hold whatever the last calculation left.
            CalculateGenerateTimeAndPrice.Calculate(currentObdevanZN, currentOrders, ObdevanOrders.ObdevanTypes.MZN, cenaSif);
            CalculateMznMdnTimeAndMznMdnPriceGen(formOrders, ObdevanOrders.ObdevanTypes.MZN);

            // If the caption map or either dictionary is empty, every label keeps its earlier text
            // and the position totals are not refreshed either.
            if (formOrders.columnNameMELUZN.Count > 0 && CalculateGenerateTimeAndPrice.dicTime.Count > 0 && CalculateGenerateTimeAndPrice.dicPrice.Count > 0)
            {
                formOrders.lblKolekcijaZN.Text = formOrders.columnNameMELUZN["MZN_KOLEKCIJA"];
                // Each value is blank when its ToString is exactly "0", otherwise it is shown with
                // two decimals; for example 1.5 shows "1.50" and 0 shows "", but 0.004 does not
                // print as "0" and so shows "0.00".
                formOrders.lblKolekcijaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_KOLEKCIJA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_KOLEKCIJA"].ToString("N2");
                formOrders.lblKolekcijaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_KOLEKCIJA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_KOLEKCIJA"].ToString("N2");
                formOrders.lblProfilZN.Text = formOrders.columnNameMELUZN["MZN_PROFIL"];
                formOrders.lblProfilTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_PROFIL"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_PROFIL"].ToString("N2");
                formOrders.lblProfilPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_PROFIL"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_PROFIL"].ToString("N2");
                formOrders.lblVrstaLesaZN.Text = formOrders.columnNameMELUZN["MZN_LES"];
                formOrders.lblVrstaLesaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_LES"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_LES"].ToString("N2");
                formOrders.lblVrstaLesaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_LES"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_LES"].ToString("N2");
                formOrders.lblTipZN.Text = formOrders.columnNameMELUZN["MZN_TIP"];
                formOrders.lblTipTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_TIP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_TIP"].ToString("N2");
                formOrders.lblTipPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_TIP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_TIP"].ToString("N2");
                formOrders.lblOdpiranjeZN.Text = formOrders.columnNameMELUZN["MZN_ODPIRANJE"];
                formOrders.lblOdpiranjeTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_ODPIRANJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_ODPIRANJE"].ToString("N2");
                formOrders.lblOdpiranjePriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_ODPIRANJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_ODPIRANJE"].ToString("N2");
                formOrders.lblNormaZN.Text = formOrders.columnNameMELUZN["MZN_NORMA"];
                formOrders.lblNormaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_NORMA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_NORMA"].ToString("N2");
                formOrders.lblNormaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_NORMA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_NORMA"].ToString("N2");
                formOrders.lblModelZN.Text = formOrders.columnNameMELUZN["MZN_MODEL"];
                formOrders.lblModelTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_MODEL"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_MODEL"].ToString("N2");
                formOrders.lblModelPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_MODEL"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_MODEL"].ToString("N2");
                formOrders.lblKrizZN.Text = formOrders.columnNameMELUZN["MZN_KRIZI"];
                formOrders.lblKrizTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_KRIZI"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_KRIZI"].ToString("N2");
                formOrders.lblKrizPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_KRIZI"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_KRIZI"].ToString("N2");
                formOrders.lblKrtacenoZN.Text = formOrders.columnNameMELUZN["MZN_KRTACENO"];
                formOrders.lblKrtacenoTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_KRTACENO"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_KRTACENO"].ToString("N2");
                formOrders.lblKrtacenoPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_KRTACENO"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_KRTACENO"].ToString("N2");
                formOrders.lblLuzenjeZN.Text = formOrders.columnNameMELUZN["MZN_LUZENJE"];
                formOrders.lblLuzenjeTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_LUZENJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_LUZENJE"].ToString("N2");
                formOrders.lblLuzenjePriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_LUZENJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_LUZENJE"].ToString("N2");
                formOrders.lblPovrsinskaZN.Text = formOrders.columnNameMELUZN["MZN_POVRSINSKA"];
                formOrders.lblPovrsinskaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_POVRSINSKA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_POVRSINSKA"].ToString("N2");
                formOrders.lblPovrsinskaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_POVRSINSKA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_POVRSINSKA"].ToString("N2");
                formOrders.lblLetveZN.Text = formOrders.columnNameMELUZN["MZN_LETVE"];
                formOrders.lblLetveTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_LETVE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_LETVE"].ToString("N2");
                formOrders.lblLetvePriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_LETVE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_LETVE"].ToString("N2");
                formOrders.lblRezkanjeZN.Text = formOrders.columnNameMELUZN["MZN_REZKANJE"];
                formOrders.lblRezkanjeTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_REZKANJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_REZKANJE"].ToString("N2");
                formOrders.lblRezkanjePriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_REZKANJE"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_REZKANJE"].ToString("N2");
                formOrders.lblProfilZZN.Text = formOrders.columnNameMELUZN["MZN_ZUNPROF"];
                formOrders.lblProfilZTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_ZUNPROF"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_ZUNPROF"].ToString("N2");
                formOrders.lblProfilZPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_ZUNPROF"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_ZUNPROF"].ToString("N2");
                formOrders.lblKljucavnicaZN.Text = formOrders.columnNameMELUZN["MZN_KLJUCAV"];
                formOrders.lblKljucavnicaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_KLJUCAV"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_KLJUCAV"].ToString("N2");
                formOrders.lblKljucavnicaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_KLJUCAV"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_KLJUCAV"].ToString("N2");
                formOrders.lblNasadilaDN.Text = formOrders.columnNameMELUZN["MZN_NASADILA"];
                formOrders.lblNasadilaTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_NASADILA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_NASADILA"].ToString("N2");
                formOrders.lblNasadilaPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_NASADILA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_NASADILA"].ToString("N2");
                formOrders.lblStekloZN.Text = formOrders.columnNameMELUZN["MZN_STEKLO"];
                formOrders.lblStekloTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_STEKLO"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_STEKLO"].ToString("N2");
                formOrders.lblStekloPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_STEKLO"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_STEKLO"].ToString("N2");
                formOrders.lblSamozapiraloZN.Text = formOrders.columnNameMELUZN["MZN_SAMOZAP"];
                formOrders.lblSamozapiraloTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_SAMOZAP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_SAMOZAP"].ToString("N2");
                formOrders.lblSamozapiraloPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_SAMOZAP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_SAMOZAP"].ToString("N2");
                formOrders.lblTalnoZapiraloZN.Text = formOrders.columnNameMELUZN["MZN_TALNOZAP"];
                formOrders.lblTalnoZapiraloTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_TALNOZAP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_TALNOZAP"].ToString("N2");
                formOrders.lblTalnoZapiraloPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_TALNOZAP"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_TALNOZAP"].ToString("N2");
                formOrders.lblSestavZN.Text = formOrders.columnNameMELUZN["MZN_SESTAVA"];
                // The assembly row uses the caption of MZN_SESTAVA but reads its time from the
                // MZN_MSF_TIME_SESTAVA key and its price from the MZN_MSF_CENA_SESTAVA key, not
                // from the column name.
                formOrders.lblSestavTimeValueZN.Text = CalculateGenerateTimeAndPrice.dicTime["MZN_MSF_TIME_SESTAVA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime["MZN_MSF_TIME_SESTAVA"].ToString("N2");
                formOrders.lblSestavPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_MSF_CENA_SESTAVA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_MSF_CENA_SESTAVA"].ToString("N2");
                // These three rows have fixed captions and no time value; only their price comes
                // from dicPrice, under the "Cena deb/glob", "Dodatek" and "MZN_OPOMBA1" keys.
                formOrders.lblCenaDebGlobZN.Text = "Cena deb / glob";
                formOrders.lblCenaDebGlobTimeValueZN.Text = "";
                formOrders.lblCenaDebGlobPriceValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["Cena deb/glob"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["Cena deb/glob"].ToString("N2");
                formOrders.lblDodatekZN.Text = "Dodatek";
                formOrders.lblDodatekTimeValueZN.Text = "";
                formOrders.lblDodatekValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["Dodatek"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["Dodatek"].ToString("N2");
                formOrders.lblOpomba1ZN.Text = "Opomba1";
                formOrders.lblOpomba1TimeValueZN.Text = "";
                formOrders.lblOpomba1ValueZN.Text = CalculateGenerateTimeAndPrice.dicPrice["MZN_OPOMBA1"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice["MZN_OPOMBA1"].ToString("N2");

                // Position totals are the per-piece value times MZN_KOL; for example MZN_TIME 1.25
                // and MZN_KOL 4 show "5". The time total uses plain ToString, while the price
                // total below is formatted with two decimals.
                formOrders.lblSumPosMZN_TIMEValue.Text = (MtConvert.StrToFloatCC(currentObdevanZN["MZN_TIME"].ToString()) * MtConvert.StrToFloatCC(currentObdevanZN["MZN_KOL"].ToString())).ToString();
                formOrders.lblSumPosMZN_PRICE_GENValue.Text = (MtConvert.StrToFloatCC(currentObdevanZN["MZN_PRICE_GEN"].ToString()) * MtConvert.StrToFloatCC(currentObdevanZN["MZN_KOL"].ToString())).ToString("N2");
            }
        }

        /// <summary>
        /// Handles double-clicks on three kinds of MELUZN column: the customer column opens a
        /// customer lookup, the order-number and commission columns step the confirmation and
        /// transfer state, and the CNC parameter column opens an editor. A double-click on any
        /// other column does nothing.
        /// </summary>
        public void MELUZN_CellDoubleClick(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the column header row, which has no data to act on.
                if (e.RowIndex > -1)
                {
                    if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_CUST")
                    {
                        // The row is taken from the grid's current cell, not from e.RowIndex, so
                        // writes go to the row that has focus.
                        DataGridViewRow row = formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex];
                        // CellValue2.Value2 holds the row's current customer code only while the
                        // lookup dialog is open; it is reset to empty below whether or not a
                        // customer was chosen.
                        CellValue2.Value2 = Convert.ToString(row.Cells["MZN_CUST"].Value);
                        using (FormLookup formlookup = new FormLookup(LookupTypes.LookupCustomers, null))
                        {
                            if (formlookup.ShowDialog() == DialogResult.OK)
                            {
                                // After the chosen key is written into the cell, the grid edit and
                                // then the CurrencyManager edit are ended so the value reaches the
                                // bound data row. The Tab key sent afterwards moves focus off the
                                // cell.
                                formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_CUST"].Value = formlookup.KeyValue;
                                formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                                formOrders.dgvMELUZN.EndEdit();
                                CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                                cm.EndCurrentEdit();
                                SendKeys.Send("{Tab}");
                            }
                        }
                        CellValue2.Value2 = string.Empty;
                    }
                    else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ST_NAROC" || formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_KOMISION")
                    {
                        // The two columns form a small state machine. MZN_POTRDITEV goes from 0 to
                        // 1 and from 1 back to 0 only while MZN_PRENOS is 0. When MZN_POTRDITEV is
                        // 2, MZN_PRENOS toggles between 0 and 1. Any other pair, such as 1 with
                        // transfer 1, changes nothing.
                        DataGridViewRow row = formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex];
                        // A null cell value makes ToString throw, and that exception is reported
                        // by the catch at the end of the method.
                        int status = MtConvert.StrToInt(row.Cells["MZN_POTRDITEV"].Value.ToString());
                        int statusTransfer = MtConvert.StrToInt(row.Cells["MZN_PRENOS"].Value.ToString());
                        if (status == 0)
                        {
                            // The cell change is committed through the grid and the
                            // CurrencyManager so the DataRow holds it before the save below.
                            row.Cells["MZN_POTRDITEV"].Value = 1;
                            formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                            formOrders.dgvMELUZN.EndEdit();
                            CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                            cm.EndCurrentEdit();

                            // Validate and BindingSource.EndEdit close any pending edit, then the
                            // table adapter writes the MELUZN table's changes to the database
                            // right away, so each toggle is saved without the save button.
                            formOrders.Validate();
                            formOrders.mELUZNBindingSource.EndEdit();
                            formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                        }
                        else if (status == 1 && statusTransfer == 0)
                        {
                            row.Cells["MZN_POTRDITEV"].Value = 0;
                            formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                            formOrders.dgvMELUZN.EndEdit();
                            CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                            cm.EndCurrentEdit();

                            formOrders.Validate();
                            formOrders.mELUZNBindingSource.EndEdit();
                            formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                        }
                        else if (status == 2 && statusTransfer == 0)
                        {
                            row.Cells["MZN_PRENOS"].Value = 1;
                            formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                            formOrders.dgvMELUZN.EndEdit();
                            CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                            cm.EndCurrentEdit();

                            formOrders.Validate();
                            formOrders.mELUZNBindingSource.EndEdit();
                            formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                        }
                        else if (status == 2 && statusTransfer == 1)
                        {
                            row.Cells["MZN_PRENOS"].Value = 0;
                            formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                            formOrders.dgvMELUZN.EndEdit();
                            CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                            cm.EndCurrentEdit();

                            formOrders.Validate();
                            formOrders.mELUZNBindingSource.EndEdit();
                            formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                        }
                        
                        // Recolouring runs after every double-click on these columns, even when no
                        // branch changed a value.
                        SetDataGridObdevanZnColor(formOrders);
                    }
                    else if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_CNC_PAR")
                    {
                        DataGridViewRow row = formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex];
                        using (FormObdevanCncPar formObdevanCncPar = new FormObdevanCncPar())
                        {
                            // The cell's stored text is parsed into the dialog's value; on OK the
                            // edited value is written back and committed to the bound row, but it
                            // is not saved to the database here.
                            formObdevanCncPar.Value = ObdevanCncPar.Parse(row.Cells["MZN_CNC_PAR"].Value.ToString(), false);
                            if (formObdevanCncPar.ShowDialog() == DialogResult.OK)
                            {
                                row.Cells["MZN_CNC_PAR"].Value = formObdevanCncPar.Value;
                                formOrders.dgvMELUZN.CurrentRow.DataGridView.EndEdit();
                                formOrders.dgvMELUZN.EndEdit();
                                CurrencyManager cm = (CurrencyManager)formOrders.dgvMELUZN.BindingContext[formOrders.dgvMELUZN.DataSource, formOrders.dgvMELUZN.DataMember];
                                cm.EndCurrentEdit();

                                // The current cell is moved to its visible left neighbour and then
                                // to the visible right neighbour of wherever it now is. For
                                // example, from column 10 with both neighbours visible it goes to
                                // 9 and back to 10. With the left one hidden it ends on 11. In the
                                // first column, index -1 throws, and the catch reports it.
                                if (formOrders.dgvMELUZN[formOrders.dgvMELUZN.CurrentCell.ColumnIndex - 1, formOrders.dgvMELUZN.CurrentCell.RowIndex].Visible)
                                {
                                    formOrders.dgvMELUZN.CurrentCell = formOrders.dgvMELUZN[formOrders.dgvMELUZN.CurrentCell.ColumnIndex - 1, formOrders.dgvMELUZN.CurrentCell.RowIndex];
                                }
                                if (formOrders.dgvMELUZN[formOrders.dgvMELUZN.CurrentCell.ColumnIndex + 1, formOrders.dgvMELUZN.CurrentCell.RowIndex].Visible)
                                {
                                    formOrders.dgvMELUZN.CurrentCell = formOrders.dgvMELUZN[formOrders.dgvMELUZN.CurrentCell.ColumnIndex + 1, formOrders.dgvMELUZN.CurrentCell.RowIndex];
                                }
                                // Saving is left to the user, so the save button is enabled to
                                // show the row has unsaved changes.
                                formOrders.btnSaveMELUZN.Enabled = true;
                            }
                        }
                    }
                   
                }
            }
            catch (SystemException ex)
            {
                // Errors are shown in a message box and are not rethrown, so the grid event
                // finishes normally.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Sets each data row's back and selection colours from its state. Confirmation 1 is light
        /// coral and confirmation 2 is lemon chiffon. Transfer 1 is light green and overrides
        /// either of those because it is checked later. A row with both values 0 or empty goes back
        /// to the default colour.
        /// </summary>
        public void SetDataGridObdevanZnColor(FormOrders formOrders)
        {
            try
            {
                string status;
                string statusTransfer;

                foreach (DataGridViewRow row in formOrders.dgvMELUZN.Rows)
                {
                    // skip the empty row
                    if (row.Cells["MZN_IDX"].Value != null)
                    {
                        // A null cell value would throw here. DBNull reads as an empty string,
                        // which the reset check below counts as 0.
                        status = row.Cells["MZN_POTRDITEV"].Value.ToString();
                        statusTransfer = row.Cells["MZN_PRENOS"].Value.ToString();

                        // Colours are only set and never cleared in these branches. A row whose
                        // pair is in none of the handled cases, such as confirmation 3 with
                        // transfer 0, keeps whatever colours it had before.
                        if (status == "1")
                        {
                            row.DefaultCellStyle.BackColor = Color.LightCoral;
                            // set selection back color
                            if (row.Cells["MZN_POTRDITEV"].Value.ToString() == "1")
                            {
                                row.DefaultCellStyle.SelectionBackColor = Color.LightCoral;
                            }
                        }
                        else if (status == "2")
                        {
                            row.DefaultCellStyle.BackColor = Color.LemonChiffon;
                            // set selection back color
                            if (row.Cells["MZN_POTRDITEV"].Value.ToString() == "2")
                            {
                                row.DefaultCellStyle.SelectionBackColor = Color.LemonChiffon;
                            }
                        }

                        // This check comes after the confirmation colours, so a row with
                        // confirmation 1 and transfer 1 ends up light green.
                        if (statusTransfer == "1")
                        {
                            row.DefaultCellStyle.BackColor = Color.LightGreen;
                            // set selection back color
                            if (row.Cells["MZN_PRENOS"].Value.ToString() == "1")
                            {
                                row.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                            }
                        }

                        // DBNull cells read as an empty string, so an empty state counts as 0.
                        // Rows in neither state get a white selection colour, and their back
                        // colour goes back to the grid default.
                        if (((status == "0") || (String.IsNullOrEmpty(status)))
                            && ((statusTransfer == "0") || (String.IsNullOrEmpty(statusTransfer))))
                        {
                            row.DefaultCellStyle.BackColor = Color.Empty;
                            row.DefaultCellStyle.SelectionBackColor = Color.White;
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
        /// Builds the ZN description for the current MELUZN row in the given language, using the
        /// current order row as well, and shows the result in the description text box. Without a
        /// current row in either binding source it returns without doing anything.
        /// </summary>
        public void GenerateObdevanZnText(FormOrders formOrders, ObdevanDnSloDeuDesc.ObdevanLanguage _lang)
        {
            try
            {
                DataRowView currentObdevanZN = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (currentObdevanZN == null)
                {
                    return;
                }
                DataRowView currentOrders = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (currentOrders == null)
                {
                    return;
                }
                // Generate is given both current rows. The row's MZN_DESC is read right after it,
                // so the text box shows what the row holds once the call returns.
                ObdevanDnSloDeuDesc.Generate(currentObdevanZN, currentOrders, _lang, ObdevanOrders.ObdevanTypes.MZN);
                // An empty or DBNull MZN_DESC leaves the text box unchanged. Otherwise the column
                // is cast to a byte array and decoded as UTF-8, and a non-byte value would make
                // the cast throw.
                if (!string.IsNullOrEmpty(currentObdevanZN["MZN_DESC"].ToString()))
                {
                    byte[] byteArr = (byte[])currentObdevanZN["MZN_DESC"];
                    formOrders.textMZN_DESC.Text = Encoding.UTF8.GetString(byteArr, 0, byteArr.Length);
                }
                // The row was changed only in memory, so the save button is enabled for the user
                // to save it.
                formOrders.btnSaveMELUZN.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        
        /// <summary>
        /// Lets the user type a value that is not in the list into the combo-box cells of five
        /// columns: MZN_SIR, MZN_VIS, MZN_DEB, MZN_KLJPOS and MZN_NASPOL. Without this handling,
        /// the grid treats a value that is not a list item as invalid.
        /// </summary>
        public void MELUZN_CellValidating(FormOrders formOrders, object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // The cast gives null when the current cell is not a combo-box cell, and then
                // nothing is changed.
                DataGridViewComboBoxCell cbCell = formOrders.dgvMELUZN.CurrentCell as DataGridViewComboBoxCell;

                if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SIR" || formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_VIS" || formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_DEB" || formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJPOS" || formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASPOL")
                {
                    // Accept a typed value that is not in the list. 
                    if (cbCell != null && !cbCell.Items.Contains(e.FormattedValue))
                    {
                        // Empty typed text leaves the cell's old value in place, but the edit is
                        // still committed.
                        if (!String.IsNullOrEmpty(e.FormattedValue.ToString()))
                        {
                            cbCell.Value = e.FormattedValue;
                        }
                        // Committing here stores the typed value in the cell while validation is
                        // still running.
                        formOrders.dgvMELUZN.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
            }
            catch (SystemException ex)
            {
                // Exceptions are shown to the user and validation is not cancelled.
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
