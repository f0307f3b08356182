/*
 * Keeps the line grid of the debiting form consistent and carries out the debiting itself. Editing
 * a quantity, price or any of four discount cells recomputes that row's discounted price and value
 * and then the totals, while CellFormatting changes only how numbers are shown, never the stored
 * values. Deleting lines saves pending edits, removes the rows from the database and the dataset,
 * renumbers the rest and saves again. Execute runs inside the transaction opened by
 * btnExecute_Click and leaves the processed document's key and position in MD_KEY1 and pos, which
 * the click handler reads after commit to reload and reselect it.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using AlsaZo;
using MelbeMex.dsMaterialsTableAdapters;
using static VelraLin.StringExtension;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        #region Dgv
        /// <summary>
        /// Runs on each committed cell change. All reads and writes use the row of the grid's
        /// CurrentCell, not e.RowIndex, and columns are matched by DataPropertyName, so the logic
        /// holds if grid columns are reordered.
        /// </summary>
        private void dgvMATERIALDOCLINE_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Detached before any write, because the writes to MDL_IDX, MDL_PRICE_DISC,
                // MDL_VALUE and MDL_QTY below would otherwise raise this event again and re-enter
                // the handler; finally rehooks it even when a step throws.
                dgvMATERIALDOCLINE.CellValueChanged -= dgvMATERIALDOCLINE_CellValueChanged;
                // With no current cell nothing is recomputed, but btnSaveLine is still enabled
                // below.
                if (dgvMATERIALDOCLINE.CurrentCell != null)
                {
                    //ID
                    if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value != null
                        && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value.ToString() == ""
                        && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value != DBNull.Value)
                    {
                        // A row gets its index only once: MDL_IDX must be an empty string (not
                        // null) and a material must already be chosen (MDL_MAT_KEY not DBNull).
                        // Later edits leave an existing index alone.
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_IDX"].Value = GetLastMDL_IDX();
                    }

                    // Both start at 0. If PriceLeave finds the edited cell empty it computes
                    // nothing, so clearing a quantity or price writes 0 into MDL_PRICE_DISC and
                    // MDL_VALUE.
                    double price = 0;
                    double value = 0;
                    // Only these six inputs feed the computed columns; edits anywhere else skip
                    // straight to enabling save.
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4")
                    {
                      
                        // Fills price and value through the ref parameters from the six input
                        // cells of the current row.
                        PriceLeave(e, ref price, ref value);

                        
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE_DISC"].Value = price;
                       
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_VALUE"].Value = value;

                       
                        // Normalises the typed quantity to at most three decimals, e.g. 2.50000
                        // becomes "2.5" and 1.23456 becomes "1.235". The price was already
                        // computed from the unrounded text, so MDL_VALUE uses 1.23456.
                        // double.Parse uses the current culture here.
                        if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                        {
                            if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value != null 
                              && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString() != "")
                            {
                                double MDL_QTY = double.Parse(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString());
                                dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value 
                                  = MDL_QTY.ToString("0.###");
                            }
                        }

                        // Runs after the row's own values are written, so the totals see the new
                        // MDL_VALUE.
                        CalculateTotal();
                    }
                }
                // Any edit, in any column, marks the lines as savable.
                btnSaveLine.Enabled = true;
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors, such as a FormatException from
                // double.Parse, are shown here.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                dgvMATERIALDOCLINE.CellValueChanged += dgvMATERIALDOCLINE_CellValueChanged;
            }
        }

        /// <summary>
        /// Chooses the recompute by the edited column. At most one branch can match, since a column
        /// has one DataPropertyName, and the branches differ only in which cell must be non-null
        /// and non-empty. Every branch passes all six cells of the current row as text; a null in
        /// any of the other five makes ToString throw, the error is shown here and price and value
        /// keep the values the caller passed in.
        /// </summary>
        private void PriceLeave(DataGridViewCellEventArgs e, ref double MDL_PRICE_DISC, ref double MDL_VALUE)
        {
            try
            {
                //When DataPropertyName is MDL_QTY
                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value != null
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString() != "")
                {
                    //When MDL_QTY is changed
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }

                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value != null
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString() != "")
                {
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }

                // The four discount branches are identical apart from the cell they test.
                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value != null 
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString() != "")
                {
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }

                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value != null
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString() != "")
                {
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }

                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value != null 
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString() != "")
                {
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }

                if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4"
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value != null
                  && dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString() != "")
                {
                    CalculateMdlPriceValue(ref MDL_PRICE_DISC
                      , ref MDL_VALUE
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_QTY"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString()
                      , dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString());
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Discounts compound: each percentage applies to what the previous one left. Example:
        /// price 100, DISC1 10, DISC2 5, DISC3 and DISC4 0 gives 100 × 0.90 × 0.95 = 85.5 as
        /// MDL_PRICE_DISC, and quantity 2 gives MDL_VALE 171. A flat 15 percent would have given
        /// 85.
        /// </summary>
        private void CalculateMdlPriceValue(ref double MDL_PRICE_DISC, ref double MDL_VALE,
          string MDL_QTY, string MDL_PRICE, string MDL_DISC1, string MDL_DISC2, string MDL_DISC3, string MDL_DISC4)
        {
            try
            {
                MDL_PRICE_DISC = MtConvert.StrToFloatCC(MDL_PRICE) * (1 - MtConvert.StrToFloatCC(MDL_DISC1) / 100)
                * (1 - MtConvert.StrToFloatCC(MDL_DISC2) / 100) * (1 - MtConvert.StrToFloatCC(MDL_DISC3) / 100) * (1 - MtConvert.StrToFloatCC(MDL_DISC4) / 100);
                // Line value is built on the discounted price, not the list price.
                MDL_VALE = MDL_PRICE_DISC * MtConvert.StrToFloatCC(MDL_QTY);
            }
            catch (SystemException ex)
            {
                // If parsing throws, the error is shown and any ref value not yet assigned keeps
                // what the caller passed in.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Empty body: once attached to DataError, the grid neither shows its default error dialog
        /// nor throws, so conversion errors on bound cells produce no message.
        /// </summary>
        private void dgvMATERIALDOCLINE_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// Changes only the displayed text in e.Value; the underlying cell values and dataset are
        /// untouched. Column 0 and negative column indexes are skipped.
        /// </summary>
        private void dgvMATERIALDOCLINE_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0)
                {
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_VALUE")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            double Value = double.Parse(e.Value.ToString());
                            // N2 gives two decimals with the culture's group separators, e.g.
                            // 1234.5 shows as 1,234.50 in an English culture.
                            e.Value = Value.ToString("N2");
                        }
                    }
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE_DISC" ||
                        dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            // The custom format 0,0.00## groups thousands, shows two to four
                            // decimals and forces at least two integer digits. So 5.5 first
                            // becomes 05.50 and the leading zero is cut to give 5.50, 0.5 gives
                            // 00.50 then 0.50, and 1234.56789 gives 1,234.5679 with nothing cut
                            // (English separators).
                            e.Value = string.Format("{0:0,0.00##}", MtConvert.StrToFloatCC(e.Value.ToString()));
                            if (e.Value.ToString().Substring(0, 1) == "0")
                            {
                                e.Value = e.Value.ToString().Substring(1, e.Value.ToString().Length - 1);
                            }
                        }
                    }
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            double Value = double.Parse(e.Value.ToString());
                            // At most three decimals with no trailing zeros, matching the text the
                            // CellValueChanged handler writes back.
                            e.Value = Value.ToString("0.###");
                        }
                    }

                    // A stock quantity of N/A is shown unchanged. Other text goes through
                    // ConvertToDouble, which accepts comma or dot decimals.
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
                    {
                        if (e.Value != null && e.Value.ToString() != "" && e.Value.ToString() != "N/A")
                        {
                            var val = ConvertToDouble(e.Value.ToString());
                            e.Value = val.ToString("0.###");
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
        /// Parses text that may use a dot or a comma as decimal mark, trying in turn: an invariant
        /// parse when there is no comma; replacing both marks with the current culture's currency
        /// decimal separator; a plain current-culture parse; and finally swapping commas and dots.
        /// Null, and text that fails every attempt, return 0.
        /// </summary>
        private double ConvertToDouble(string s)
        {
            char systemSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
            double result = 0;
            try
            {
                // Example in a comma-decimal culture: "12.5" has no comma and parses invariantly
                // to 12.5, while "12,5" stays "12,5" after the replace and parses to 12.5.
                if (s != null)
                    if (!s.Contains(","))
                        result = double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                    else
                        result = Convert.ToDouble(s.Replace(".", systemSeparator.ToString()).Replace(",", systemSeparator.ToString()));
            }
            catch
            {
                try
                {
                    // Reached when the replaced text fails. For example, in a comma-decimal
                    // culture "1.234,5" becomes "1,234,5", which fails. Parsing the original text
                    // in the current culture then reads 1234.5.
                    result = Convert.ToDouble(s);
                }
                catch
                {
                    try
                    {
                        // Last try swaps the two marks: for a dot-decimal culture "1.234,5"
                        // becomes "1,234.5" and reads 1234.5. A failure here leaves result at 0.
                        result = Convert.ToDouble(s.Replace(",", ";").Replace(".", ",").Replace(";", "."));
                    }
                    catch
                    { }
                }
            }
            return result;
        }
        #endregion
        #region Funkcije
        /// <summary>
        /// Reacts to the tabs by index, so reordering tabs changes behaviour. Tab 0 switches to the
        /// order navigator, tab 1 to the document navigator with its buttons shown, and tab 2 to
        /// the document navigator with only Save left among those buttons.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedIndex == 0)
                {
                    bindingNavigatorMatOrder.Visible = true;                    
                    mATERIALDOCBindingNavigator.Visible = false;

                    // Leaving for tab 0 saves whatever the enabled save buttons mark as pending.
                    // The Enabled flag is the only test used.
                    if (btnSaveMatDoc.Enabled)
                        SaveMat();
                    if (btnSaveMatDoc2.Enabled)                   
                        SaveMatLine(false);           
                    
                    // Called directly with null sender and arguments to rerun the position-change
                    // handling for the current document.
                    BindingSourceMATERIALDOC_PositionChanged(null, null);
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    ShowButtonDocNavigator();

                    // When fromMatDelNaloga is set, the filter already on the document list is
                    // kept.
                    if (!fromMatDelNaloga)
                        SetFilterForMaterialdDoc(filterStatus);

                    bindingNavigatorMatOrder.Visible = false;
                    mATERIALDOCBindingNavigator.Visible = true;
                }
                else if (tabControl1.SelectedIndex == 2)
                {
                    HideButtonDocNavigator();
                    btnSaveLine.Enabled = false;

                    bindingNavigatorMatOrder.Visible = false;
                    mATERIALDOCBindingNavigator.Visible = true;

                    // Stock figures are recomputed each time tab 2 is entered.
                    CalculateStockDebiting();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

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
        /// Mirror of ShowButtonDocNavigator except btnSave, which stays visible.
        /// </summary>
        private void HideButtonDocNavigator()
        {
            btnNewToolStrip.Visible = false;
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
        private void btnSaveLine_Click(object sender, EventArgs e)
        {
            SaveLine();
        }
        /// <summary>
        /// Saves document lines through SaveData with false as its first argument. The returned
        /// status is not used, and errors are shown rather than thrown to callers.
        /// </summary>
        private void SaveLine()
        {
            try
            {
                bool saveMatStatus;

                SaveData(false, out saveMatStatus);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnDeleteLine_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteMaterialDocLine();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Deletes the lines selected as whole rows after confirmation. Order matters: pending
        /// edits are saved first, because AcceptChanges below commits every pending change in the
        /// table and a later save would no longer see them. Rows are then deleted in the database
        /// and removed from the binding source. The remaining lines of the document are renumbered
        /// from 1, and the new numbers are saved.
        /// </summary>
        private void DeleteMaterialDocLine()
        {
            try
            {
                var dialogResult = MessageBoxes.ShowDelete();
                if (dialogResult == DialogResult.Yes)
                {
                    var rowView = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                    if (rowView == null) return;
                    // Returns without deleting when the binding position equals the grid's last
                    // row index.
                    var rowCount = mATERIALDOCLINEBindingSource.Position;
                    if (rowCount == dgvMATERIALDOCLINE.RowCount - 1)
                        return;

                    int selectedColumnIndex = 0;
                    int selectedRowIndex = 0;
                    int position = 0;
                    // Without a current cell the later restore targets cell [0,0] and position 0.
                    if (dgvMATERIALDOCLINE.CurrentCell != null)
                    {
                        selectedColumnIndex = dgvMATERIALDOCLINE.CurrentCell.ColumnIndex;
                        selectedRowIndex = dgvMATERIALDOCLINE.CurrentCell.RowIndex;
                        position = mATERIALDOCLINEBindingSource.Position;
                    }

                    // Each SaveLine call here is bracketed by enabling and then disabling
                    // btnSaveLine, so the button ends up disabled.
                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;
                    mATERIALDOCLINEBindingSource.Position = position;
                    dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[selectedColumnIndex, selectedRowIndex];

                    string MDL_ORDER_NR;
                    // SelectedRows holds only fully selected rows. If just a cell is selected, the
                    // loop does nothing and only the saves and renumbering run.
                    foreach (DataGridViewRow row in dgvMATERIALDOCLINE.SelectedRows)
                    {
                        MDL_ORDER_NR = row.Cells["MDL_ORDER_NR"].Value.ToString();
                        // Resets the linked type-5 document's status from 1 to 0, if there is one,
                        // before the line is removed.
                        ChangeStatus(MDL_ORDER_NR);
                        // The line is deleted by the MDL_ID of this selected row, and the same
                        // row is removed from the binding source.
                        var lineView = (DataRowView)row.DataBoundItem;
                        SqlFunc.ExecuteCmdSql("DELETE FROM MATERIALDOCLINE WHERE MDL_ID  = " + MtConvert.StrToInt(lineView["MDL_ID"].ToString()));
                        mATERIALDOCLINEBindingNavigator.BindingSource.Remove(lineView);
                    }
                    // Removed rows were already deleted by the SQL above. Accepting changes drops
                    // them from the table, so the next save does not try to delete them again.
                    dsMaterials.MATERIALDOCLINE.AcceptChanges();

                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;

                    // Renumbers in the table order returned by Select: lines indexed 1, 2, 3, 4
                    // with 2 deleted become 1, 2, 3.
                    var idx = 1;
                    var docView = (DataRowView)mATERIALDOCBindingSource.Current;
                    foreach (DataRow r in dsMaterials.MATERIALDOCLINE.Select("MDL_MD_ID = " + docView["MD_ID"]))
                    {
                        r["MDL_IDX"] = idx;
                        idx++;
                    }
                    // The new indexes stay as row changes, so the save below writes them.

                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;

                    // Restores the position and cell recorded before the first save.
                    mATERIALDOCLINEBindingSource.Position = position;
                    dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[selectedColumnIndex, selectedRowIndex];
                    CalculateStockDebiting();

                    btnSaveLine.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Looks up the type-5 document whose MD_KEY equals the given order number, and only the
        /// first row read counts. If its status is 1, the status is set to 0 and FillDgv2 reloads.
        /// With no match, mdStatus stays 0 and nothing changes. A null or empty number returns at
        /// once.
        /// </summary>
        private void ChangeStatus(string mdl_order_nr)
        {
            try
            {
                if (string.IsNullOrEmpty(mdl_order_nr))
                    return;

                int mdId = 0;
                int mdStatus = 0;
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (var cmd = new FbCommand(" SELECT MD_ID, MD_STATUS " +
                                               " FROM MATERIALDOC " +
                                               " WHERE MD_KEY = @MD_KEY AND MD_TYPE = 5",
                                                  conn))
                    {
                        // The key goes in as a parameter. The UPDATE below builds its SQL from the
                        // integer MD_ID instead.
                        cmd.Parameters.AddWithValue("@MD_KEY", mdl_order_nr);
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                mdId = MtConvert.StrToInt(reader["MD_ID"].ToString());
                                mdStatus = MtConvert.StrToInt(reader["MD_STATUS"].ToString());
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                    if (mdStatus == 1)
                    {
                        SqlFunc.ExecuteCmdSql("UPDATE MATERIALDOC SET MD_STATUS = 0 WHERE MD_ID = " + mdId);
                        FillDgv2();
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// After confirmation, opens one connection and a transaction on cmd, runs Execute with it
        /// and commits. The pos and MD_KEY1 read after commit are the values Execute has just set.
        /// An exception from Execute ends in Rollback with no second message. The finally block
        /// runs after either outcome: it recomputes totals and the stock for the current document's
        /// date and disables line save.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                var dialogResult = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.ExecuteDebiting", "Želite izvesti razknjižbo?"));
                if (dialogResult == DialogResult.Yes)
                {
                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        FbCommand cmd = null;
                        cmd = new FbCommand(String.Empty, conn);
                        cmd.Connection.Open();
                        FbTransaction transaction = cmd.Connection.BeginTransaction();
                        cmd.Transaction = transaction;
                        try
                        {
                            // Execute reports its own exceptions and passes them on, so a failure
                            // inside it reaches the Rollback below.
                            Execute(cmd);
                            transaction.Commit();

                            // Reloads type-3 documents and returns to the position Execute
                            // recorded.
                            SetPos(pos);
                            mATERIALDOCBindingSource.Position = pos;

                            // When tabControlFirst shows index 1, the list switches to executed
                            // documents (type 3, status 1). The lines are then refilled, and the
                            // document just executed is found again by MD_KEY1.
                            if (tabControlFirst.SelectedIndex == 1)
                            {
                                var bs = new BindingSource();
                                bs = mATERIALDOCBindingSource;
                                // bs refers to mATERIALDOCBindingSource itself, so this filter
                                // changes the form's document list.
                                bs.Filter = " MD_TYPE = " + 3 + " and MD_STATUS = 1 ";
                                if (showFromMatStock)
                                {
                                    mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMaterialsMdKey(dsMaterials.MATERIALDOCLINE, 3, mdKey);
                                }
                                else
                                {
                                    mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINE);
                                }
                                pos = bs.Find("MD_KEY", MD_KEY1);
                                mATERIALDOCBindingSource.Position = pos;
                            }

                        }
                        catch
                        {
                            transaction.Rollback();
                        }
                        finally
                        {
                            cmd.Connection.Dispose();

                            CalculateTotal();
                            var docView = (DataRowView)mATERIALDOCBindingSource.Current;

                            if (docView != null)
                            {
                                CalculateStockDebiting(docView["MD_DATE"].ToString());
                            }
                           
                            btnSaveLine.Enabled = false;
                            conn?.Dispose();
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
        /// Processes the current document only if it is still type 3 with status 0. The binding
        /// source is filtered to that one MD_ID, so the loop runs once or not at all.
        /// InsertToMatStock gets the outer command and its transaction plus a second connection,
        /// and when it returns true the document's status is set to 1. Errors are shown and
        /// rethrown so the caller can roll back.
        /// </summary>
        public void Execute(FbCommand cmd)
        {
            DataRowView Document = null;
            BindingSource bs = null;

            using (var f = new FormProgress())
            {
                var conn2 = new FbConnection(Global.DB.ConnectionString);
                string oldFilter = string.Empty;
                try
                {
                    // Pending line edits are saved before anything is read.
                    SaveLine();
                    Document = (DataRowView)mATERIALDOCBindingSource.Current;
                    // MD_KEY1 and pos are form fields that btnExecute_Click reads back after
                    // commit.
                    MD_KEY1 = Document["MD_KEY"].ToString();
                    pos = mATERIALDOCBindingSource.Position;

                    bs = new BindingSource();
                    bs = mATERIALDOCBindingSource;
                    // The previous filter is kept and restored after the loop.
                    oldFilter = mATERIALDOCBindingSource.Filter;
                    bs.Filter = "MD_TYPE=" + 3 + " AND MD_STATUS=0 AND MD_ID = " + Document["MD_ID"];
                    // Progress bar sized to the filtered count, which is 0 or 1.
                    f.Init(bs.Count);
                    f.SetCustomLabel(LangSupp.Data.LoadString("FormInitSate.Razknjizba", "Razknjižba"));
                    f.Show(false, true);

                    conn2.Open();
                    foreach (DataRowView rw in bs)
                    {
                        if (conn2.ConnectionString == null)
                        {
                            conn2 = new FbConnection(Global.DB.ConnectionString);
                        }
                        if (InsertToMatStock(MtConvert.StrToInt(rw["MD_ID"].ToString()), conn2, cmd))
                        {
                            SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATERIALDOC SET MD_STATUS = 1 WHERE MD_ID = " + rw["MD_ID"], conn2);
                        }
                        f.Increment();
                    }
                    mATERIALDOCBindingSource.Filter = oldFilter;

                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                    throw;
                }
                finally
                {
                    conn2?.Dispose();
                    conn2 = null;
                }
            }
        }
        /// <summary>
        /// Reloads type-3 documents, narrowed to mdKey when showFromMatStock is set, and reapplies
        /// filterStatus. When the filter is exactly "MD_STATUS = 0" it moves to the last document,
        /// otherwise to the given pos, and then BtnExecuteDisable runs. The parameter pos hides the
        /// form field of the same name.
        /// </summary>
        private void SetPos(int pos)
        {
            try
            {
                if (showFromMatStock)
                {
                    mATERIALDOCTableAdapter.FillByTypeMdKey(dsMaterials.MATERIALDOC, 3, mdKey);
                }
                else
                {
                    mATERIALDOCTableAdapter.FillByType(dsMaterials.MATERIALDOC, 3);
                }
                SetFilterForMaterialdDoc(filterStatus);

                if (filterStatus == "MD_STATUS = 0")
                {
                    mATERIALDOCBindingSource.MoveLast();
                }
                else
                {
                    mATERIALDOCBindingSource.Position = pos;
                }

                BtnExecuteDisable();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        #endregion
    }
}
