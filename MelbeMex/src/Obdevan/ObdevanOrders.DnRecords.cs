/*
 * Edits, saves and displays two order grids on FormOrders: MELUZN rows and MELUDN positions. A
 * MELUZN row is written when the user leaves it; if the write fails, the table is reloaded and the
 * grid's place is put back. MELUDN positions can be added, copied, saved and deleted. New and
 * copied positions get their number from the database through GetLastPos. SaveObdevanDn writes the
 * description text, the two colour columns and the whole table, then shows time and price through
 * CalculateTimePriceDN. The current-row handler uses the same description and time/price logic,
 * and the shared listBox field is hidden by several handlers.
 */
using System;
using System.Windows.Forms;
using MelbeMex;
using System.Data;
using Firebird = FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        /// <summary>
        /// Writes the selected MELUZN row when the user leaves it. Any failure reloads the table
        /// from the database and tries to put back the user's cell, row and scroll position.
        /// btnSaveMELUZN serves as the changed flag: nothing is written unless it is enabled, and
        /// the finally block disables it again whether the write succeeded or failed.
        /// </summary>
        public void dgvMELUZN_RowLeave(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            if (formOrders.btnSaveMELUZN.Enabled)
            {
                // -1 means nothing to restore. These are set only in the catch, so after a
                // successful write the finally block leaves the position, cell and scroll
                // untouched.
                int currentCell = -1, currentRow = -1, currentPosition = -1, displayedScrollingRowIndex = -1;

                try
                {
                    // The three handlers are detached so that events raised by EndEdit, Update or
                    // Fill do not run them again while this save is still in progress.
                    formOrders.dgvMELUZN.RowLeave -= new DataGridViewCellEventHandler(formOrders.dgvMELUZN_RowLeave);
                    formOrders.mELUZNBindingSource.CurrentChanged -= new EventHandler(formOrders.mELUZNBindingSource_CurrentChanged);
                    formOrders.dgvMELUZN.CellEnter -= new DataGridViewCellEventHandler(formOrders.dgvMELUZN_CellEnter);

                    // The grid edit is ended before the binding source edit. This moves the value
                    // being typed into the bound row first, so Update sees it.
                    formOrders.dgvMELUZN.EndEdit();
                    formOrders.mELUZNBindingSource.EndEdit();
                    // Only the first selected row is written. If no row is selected, the index
                    // throws, and the catch below handles it just like a failed update.
                    DataRow dataRowODDAJA = ((DataRowView)formOrders.dgvMELUZN.SelectedRows[0].DataBoundItem).Row;
                    formOrders.mELUZNTableAdapter.Update(dataRowODDAJA);
                }
                catch
                {
                    // The catch takes every exception type. Grid and binding-source state is
                    // captured before Fill, because reloading the table moves the current row and
                    // scroll position.
                    currentCell = formOrders.dgvMELUZN.CurrentCell.ColumnIndex;
                    currentRow = formOrders.dgvMELUZN.CurrentCell.RowIndex;
                    currentPosition = formOrders.mELUZNBindingSource.Position;
                    displayedScrollingRowIndex = formOrders.dgvMELUZN.FirstDisplayedScrollingRowIndex;
                    MessageBoxes.ShowInfo(this.GetDBConcurrencyExceptionMessage());
                    // Reloading replaces the local edit with the values now stored in the
                    // database.
                    formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                }
                finally
                {
                    // The handlers are reattached before Position is restored below. Setting
                    // Position can therefore run mELUZNBindingSource_CurrentChanged again.
                    formOrders.dgvMELUZN.RowLeave += new DataGridViewCellEventHandler(formOrders.dgvMELUZN_RowLeave);
                    formOrders.mELUZNBindingSource.CurrentChanged += new EventHandler(formOrders.mELUZNBindingSource_CurrentChanged);
                    formOrders.dgvMELUZN.CellEnter += new DataGridViewCellEventHandler(formOrders.dgvMELUZN_CellEnter);

                    if (currentPosition != -1)
                    {
                        formOrders.mELUZNBindingSource.Position = currentPosition;
                    }
                    if ((this.listBox != null) && (this.listBox.Visible))
                    {
                        this.listBox.Visible = false;
                    }
                    if (currentCell != -1)
                    {
                        // The saved column and row indexes are applied after Position, so the
                        // grid's current cell is set last and decides where the user ends up.
                        formOrders.dgvMELUZN.CurrentCell = formOrders.dgvMELUZN[currentCell, currentRow];
                    }
                    if (displayedScrollingRowIndex != -1)
                    {
                        formOrders.dgvMELUZN.FirstDisplayedScrollingRowIndex = displayedScrollingRowIndex;
                    }
                    formOrders.btnSaveMELUZN.Enabled = false;
                    // Colouring is reapplied because the edit or the reload may have changed the
                    // rows.
                    this.SetDataGridObdevanZnColor(formOrders);
                }
            }
        }

        /// <summary>
        /// Returns the text shown for any failure in dgvMELUZN_RowLeave, whatever the exception
        /// type. In Slovenian, it says the changes were not saved because another user changed the
        /// same position, and that the current data will be read again for re-editing.
        /// </summary>
        private string GetDBConcurrencyExceptionMessage()
        {
            return "Spremembe te pozicije niso shranjene, ker je drug uporabnik spreminjal isto pozicijo. Prebrali se bodo aktualni podatki te pozicije in jih ponovno uredite.";
        }
        /// <summary>
        /// The only action on a header click is to reapply the MELUZN colouring.
        /// </summary>
        public void dgvMELUZN_ColumnHeaderMouseClick(FormOrders formOrders)
        {
            this.SetDataGridObdevanZnColor(formOrders);
        }
        public void MELUZN_CellEnter(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // listBox can be null here, so it is checked before hiding. Entering any cell
                // closes an open list.
                if (this.listBox != null)
                {
                    this.listBox.Hide();
                }
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }
        /// <summary>
        /// When Enter is pressed on an empty cell, copies the value from the same column in the row
        /// above. Row 0 is excluded because it has no row above. For example, Enter on an empty
        /// cell in row 3 takes the value from row 2 of that column.
        /// </summary>
        public void MELUZN_KeyPress(FormOrders formOrders, object sender, KeyPressEventArgs e)
        {
            // autofill when enter key is press
            if ((formOrders.dgvMELUZN.CurrentCell != null) && e.KeyChar == (char)13 && formOrders.dgvMELUZN.CurrentRow.Index > 0)
            {
                // The column is found by the name of the current column, so source and target are
                // always the same column. Null values and empty strings both count as empty, and
                // any other value is left alone.
                if ((formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentRow.Index].Cells[formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].Name].Value == null ||
                            formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentRow.Index].Cells[formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].Name].Value.ToString() == ""))
                {
                    formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentRow.Index].Cells[formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].Name].Value =
                        formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentRow.Index - 1].Cells[formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].Name].Value;
                }
            }
        }

        #region MELUDN Events
        /// <summary>
        /// Adds a MELUDN position through the binding source, gives it a category and a number from
        /// the selected tab, saves it at once and opens it for editing. Any SystemException is
        /// shown in a message box.
        /// </summary>
        public void NewObdevanDn(FormOrders formOrders)
        {
            try
            {
                formOrders.mELUDNBindingSource.AddNew();

                // find current DataRowView
                DataRowView dataRowView = (DataRowView)formOrders.mELUDNBindingSource.Current;

                // AddNew makes the new row current, so Current is expected to be that row. If it
                // is null, nothing more is done.
                if (dataRowView != null)
                {
                    // The selected tab decides MDN_PODBOJ: 0 on tabPageObdevanDnVse and
                    // tabPageObdevanDnKrila, 1 on tabPageObdevanDnPodboji, 2 on tabPageObdevanDnObloge.
                    // Position numbers count separately per order and per MDN_PODBOJ value. If the
                    // highest number for this order and value is 7, the new row gets 8. On any
                    // other tab both columns stay unset.
                    if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnVse" || formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnKrila")
                    {
                        dataRowView["MDN_PODBOJ"] = 0;
                        using (Firebird.FbConnection connection = new Firebird.FbConnection(Global.DB.ConnectionString))
                        {
                            connection.Open();
                            // The database lookup uses whatever MDN_OR_KEY the new row holds
                            // straight after AddNew.
                            dataRowView["MDN_POS_KEY"] = GetLastPos(connection, 0, dataRowView["MDN_OR_KEY"].ToString()) + 1;
                            connection.Dispose();
                        }
                    }
                    else if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnPodboji")
                    {
                        dataRowView["MDN_PODBOJ"] = 1;
                        using (Firebird.FbConnection connection = new Firebird.FbConnection(Global.DB.ConnectionString))
                        {
                            connection.Open();
                            dataRowView["MDN_POS_KEY"] = GetLastPos(connection, 1, dataRowView["MDN_OR_KEY"].ToString()) + 1;
                            connection.Dispose();
                        }
                    }
                    else if (formOrders.tabControlObdevanDn.SelectedTab.Name == "tabPageObdevanDnObloge")
                    {
                        dataRowView["MDN_PODBOJ"] = 2;
                        using (Firebird.FbConnection connection = new Firebird.FbConnection(Global.DB.ConnectionString))
                        {
                            connection.Open();
                            dataRowView["MDN_POS_KEY"] = GetLastPos(connection, 2, dataRowView["MDN_OR_KEY"].ToString()) + 1;
                            connection.Dispose();
                        }
                    }
                    // Saving right away writes the row with its new number. SaveObdevanDn returns
                    // without writing while MDN_OR_KEY or MDN_POS_KEY is empty.
                    SaveObdevanDn(formOrders);

                    // Editing starts in dataGridViewTextBoxColumn2, the column CopyObdevanDn reads
                    // the position number from. The save button is enabled further down, after
                    // SaveObdevanDn, because a completed save disables it; that order leaves the
                    // button on.
                    formOrders.dgvMELUDN.CurrentCell = formOrders.dgvMELUDN["dataGridViewTextBoxColumn2", formOrders.dgvMELUDN.CurrentCell.RowIndex];
                    formOrders.dgvMELUDN.BeginEdit(true);
                    formOrders.dgvMELUDN.NotifyCurrentCellDirty(true);

                    // User can save Obdevan if at least new item was added
                    formOrders.btnObdevanOrderSave.Enabled = true;

                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }
        /// <summary>
        /// Duplicates every selected saved position in the same order and category. Each copy gets
        /// a new number from the database and all copies are written with one Update. The binding
        /// source then moves to the last row.
        /// </summary>
        public void CopyObdevanDn(FormOrders formOrders)
        {
            try
            {
                // get count of selected row
                formOrders.dgvMELUDN.Rows.GetRowCount(DataGridViewElementStates.Selected);
                DataGridViewRow row = new DataGridViewRow();

                // A row counts as saved only when both key cells, order key and position number,
                // are non-empty; other selected rows are skipped.
                foreach (DataGridViewRow item in formOrders.dgvMELUDN.SelectedRows)
                {
                    // if row is not new row
                    if (!string.IsNullOrEmpty(item.Cells["dataGridViewTextBoxColumn1"].Value.ToString()) &&
                             !string.IsNullOrEmpty(item.Cells["dataGridViewTextBoxColumn2"].Value.ToString()))
                    {
                        // The matching table rows are found by order key, position number and
                        // MDN_PODBOJ. Both key values pass through Quoted(), while MDN_PODBOJ is
                        // inserted into the filter unchanged.
                        DataRow[] dataRows = formOrders.dataSet1.MELUDN.Select(
                            " MDN_OR_KEY = " + item.Cells["dataGridViewTextBoxColumn1"].Value.ToString().Quoted() +
                            " AND MDN_POS_KEY = " + item.Cells["dataGridViewTextBoxColumn2"].Value.ToString().Quoted() +
                            " AND MDN_PODBOJ = " + item.Cells["dataGridViewTextBoxColumn6"].Value.ToString());
                        for (int i = 0; i < dataRows.Length; i++)
                        {
                            DataSet1.MELUDNRow meludnRow = (DataSet1.MELUDNRow)dataRows[i];

                            DataSet1.MELUDNRow meludnRowNew = formOrders.dataSet1.MELUDN.NewMELUDNRow();
                            // ItemArray copies every column, the keys included. The order key and
                            // position number are then set again on the copy.
                            meludnRowNew.ItemArray = meludnRow.ItemArray;

                            // force key trigger
                            meludnRowNew.MDN_OR_KEY = item.Cells["dataGridViewTextBoxColumn1"].Value.ToString();
                            using (Firebird.FbConnection connection = new Firebird.FbConnection(Global.DB.ConnectionString))
                            {
                                connection.Open();

                                // find maximum position number and add number
                                int lastPos = GetLastPos(connection, MtConvert.StrToInt(meludnRowNew.MDN_PODBOJ.ToString()), meludnRowNew.MDN_OR_KEY) + 1;

                                // Example: if the database's last number for this order and
                                // category is 9, the copy gets 10. The value is cast to short to
                                // fit MDN_POS_KEY.
                                meludnRowNew.MDN_POS_KEY = (short)lastPos;

                                connection.Dispose();
                            }
                            // The copy is only added to the local table here. No copy reaches the
                            // database until the Update after the loop.
                            formOrders.dataSet1.MELUDN.Rows.Add(meludnRowNew);


                        }
                    }
                }

                // A single Update writes every row added in the loop, along with any other pending
                // changes in the table.
                formOrders.mELUDNTableAdapter.Update(formOrders.dataSet1.MELUDN);

                // move mELUDNBindingSource last
                formOrders.mELUDNBindingSource.MoveLast();

                SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }
        /// <summary>
        /// Writes the current MELUDN position and the rest of the table, then refreshes the time
        /// and price display. Nothing is done while there is no current row or either key is empty.
        /// NewObdevanDn relies on this.
        /// </summary>
        public void SaveObdevanDn(FormOrders formOrders)
        {
            try
            {
                // find current DataRowView
                DataRowView dataRowView = (DataRowView)formOrders.mELUDNBindingSource.Current;

                if (dataRowView == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(dataRowView["MDN_OR_KEY"].ToString()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(dataRowView["MDN_POS_KEY"].ToString()))
                {
                    return;
                }

                // The current cell is remembered before Validate and the update, and set again
                // near the end of the method.
                int columnIndex = formOrders.dgvMELUDN.CurrentCell.ColumnIndex;
                int rowIndex = formOrders.dgvMELUDN.CurrentCell.RowIndex;
                // Validate commits a pending edit in the focused control before the values are
                // read.
                formOrders.Validate();

                // save texbox data
                byte[] blobByteDN = System.Text.Encoding.UTF8.GetBytes(formOrders.textMDN_DESC.Text);
                // The description is written only when the box holds text. Emptying the box
                // therefore leaves the stored MDN_DESC unchanged.
                if (!string.IsNullOrEmpty(formOrders.textMDN_DESC.Text))
                {
                    dataRowView["MDN_DESC"] = blobByteDN;
                }

                // calculate color 1 and 2
                using (Firebird.FbConnection connection = new Firebird.FbConnection(Global.DB.ConnectionString))
                {
                    connection.Open();
                    // Every grid row is processed, not just the current one. Both colour cells are
                    // set on each row.
                    foreach (DataGridViewRow item in formOrders.dgvMELUDN.Rows)
                    {
                        // Only rows whose dataGridViewTextBoxColumn6 reads "0" and
                        // dataGridViewTextBoxColumn25 reads "4" look up MSF_COLOR. The lookup key
                        // is the number in dataGridViewTextBoxColumn28, and every other row gets 0
                        // in both colour cells.
                        if (item.Cells["dataGridViewTextBoxColumn6"].Value.ToString() == "0" && item.Cells["dataGridViewTextBoxColumn25"].Value.ToString() == "4")
                        {
                            string color = ObdevanDataHelper.GetData(18, MtConvert.StrToInt(item.Cells["dataGridViewTextBoxColumn28"].Value.ToString()), "MSF_COLOR", "0", connection);
                            // The first two characters go to one colour cell and the next two to
                            // the other. Example: "1A2B" gives "1A" and "2B", and any characters
                            // past four are ignored. Shorter results give 0 in both.
                            if (color.Length >= 4)
                            {
                                item.Cells["dataGridViewTextBoxColumn45"].Value = color.Substring(0, 2);
                                item.Cells["dataGridViewTextBoxColumn46"].Value = color.Substring(2, 2);
                            }
                            else
                            {
                                item.Cells["dataGridViewTextBoxColumn45"].Value = 0;
                                item.Cells["dataGridViewTextBoxColumn46"].Value = 0;
                            }
                        }
                        else
                        {
                            item.Cells["dataGridViewTextBoxColumn45"].Value = 0;
                            item.Cells["dataGridViewTextBoxColumn46"].Value = 0;
                        }
                    }
                    connection.Dispose();
                }

                formOrders.mELUDNBindingSource.EndEdit();
                // Update writes the whole table. AcceptChanges afterwards marks every row
                // unchanged, so the next Update sends only later edits.
                formOrders.mELUDNTableAdapter.Update(formOrders.dataSet1.MELUDN);
                formOrders.dataSet1.MELUDN.AcceptChanges();


                DataRowView dataRowViewORDERS = (DataRowView)formOrders.oRDERSBindingSource.Current;

                // Without a current order the method returns here, which skips the time/price
                // calculation, the list hiding, the cell restore and disabling the save button.
                if (dataRowViewORDERS == null)
                {
                    return;
                }

                // calculate time and price on order position
                this.CalculateTimePriceDN(formOrders, dataRowView, dataRowViewORDERS);


                if (listBox != null)
                {
                    listBox.Visible = false;
                }
                formOrders.dgvMELUDN.CurrentCell = formOrders.dgvMELUDN[columnIndex, rowIndex];
                // Disabling the button marks the position as saved. NewObdevanDn enables it again
                // after calling this method.
                formOrders.btnObdevanOrderSave.Enabled = false;
                SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }
        /// <summary>
        /// After the user confirms, removes the current position, writes the table and reloads it.
        /// The binding source is then returned to the index it had after the removal.
        /// </summary>
        public void DeleteObdevanDn(FormOrders formOrders)
        {
            try
            {
                DialogResult dialogResult = MessageBoxes.ShowDelete();
                if (dialogResult == DialogResult.Yes)
                {
                    formOrders.mELUDNBindingSource.RemoveCurrent();
                    // Position is read after RemoveCurrent, so it is the index of the row that
                    // became current once the deleted one was gone.
                    int position = formOrders.mELUDNBindingSource.Position;
                    formOrders.Validate();
                    formOrders.mELUDNBindingSource.EndEdit();
                    formOrders.mELUDNTableAdapter.Update(formOrders.dataSet1.MELUDN);
                    // Reloads with FillByObdevanOdprema, so the grid shows the stored rows after the
                    // delete.
                    formOrders.mELUDNTableAdapter.FillByObdevanOdprema(formOrders.dataSet1.MELUDN);

                    // The index is set again after the reload, because Fill changes the binding
                    // source's current row.
                    formOrders.mELUDNBindingSource.Position = position;

                    SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
                }
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }
        /// <summary>
        /// Shows the description, time and price of the position that just became current. The
        /// display is cleared first so an incomplete row shows blanks instead of the previous row's
        /// values.
        /// </summary>
        public void mELUDNBindingSource_CurrentChanged(FormOrders formOrders)
        {
            try
            {
                // reset info 
                this.ResetTimePriceDN(formOrders);
                formOrders.textMDN_DESC.Text = String.Empty;

                // find current DataRowView
                DataRowView dataRowView = (DataRowView)formOrders.mELUDNBindingSource.Current;

                if (dataRowView == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(dataRowView["MDN_OR_KEY"].ToString()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(dataRowView["MDN_POS_KEY"].ToString()))
                {
                    return;
                }

                // read text box
                byte[] blobByteDN;
                // A DBNull value gives an empty string, so rows without a description are skipped
                // before the cast to byte[].
                if (!string.IsNullOrEmpty(dataRowView["MDN_DESC"].ToString()))
                {
                    blobByteDN = (byte[])dataRowView["MDN_DESC"];
                    // The description is decoded as UTF-8, the same encoding SaveObdevanDn uses to
                    // store it.
                    formOrders.textMDN_DESC.Text = System.Text.Encoding.UTF8.GetString(blobByteDN, 0, blobByteDN.Length);
                }

                // and now, get info about work time and price on order position
                DataRowView dataRowViewORDERS = (DataRowView)formOrders.oRDERSBindingSource.Current;

                if (dataRowViewORDERS == null)
                {
                    return;
                }

                // Time and price are calculated only when both a position and an order are
                // current.
                this.CalculateTimePriceDN(formOrders, dataRowView, dataRowViewORDERS);
            }
            catch (SystemException systemException)
            {
                MessageBoxes.ShowErrorException(systemException);
            }
        }

        /// <summary>
        /// Puts every caption label back to its grid column header and clears all time, price and
        /// total labels.
        /// </summary>
        public void ResetTimePriceDN(FormOrders formOrders)
        {
            // columnNameMELUDN maps grid column names to header captions. If it is empty, nothing
            // here changes, not even the total labels.
            if (formOrders.columnNameMELUDN.Count > 0)
            {
                formOrders.lblKolekcijaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn7"];
                formOrders.lblKolekcijaTimeValueDN.Text = string.Empty;
                formOrders.lblKolekcijaPriceValueDN.Text = string.Empty;

                formOrders.lblProfilDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn57"];
                formOrders.lblProfilTimeValueDN.Text = string.Empty;
                formOrders.lblProfilPriceValueDN.Text = string.Empty;

                formOrders.lblVrstaLesaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn8"];
                formOrders.lblVrstaLesaTimeValueDN.Text = string.Empty;
                formOrders.lblVrstaLesaPriceValueDN.Text = string.Empty;

                formOrders.lblTipDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn9"];
                formOrders.lblTipTimeValueDN.Text = string.Empty;
                formOrders.lblTipPriceValueDN.Text = string.Empty;

                formOrders.lblOdpiranjeDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn10"];
                formOrders.lblOdpiranjeTimeValueDN.Text = string.Empty;
                formOrders.lblOdpiranjePriceValueDN.Text = string.Empty;

                formOrders.lblNormaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn11"];
                formOrders.lblNormaTimeValueDN.Text = string.Empty;
                formOrders.lblNormaPriceValueDN.Text = string.Empty;

                formOrders.lblModelDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn19"];
                formOrders.lblModelTimeValueDN.Text = string.Empty;
                formOrders.lblModelPriceValueDN.Text = string.Empty;

                formOrders.lblKrizDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn44"];
                formOrders.lblKrizTimeValueDN.Text = string.Empty;
                formOrders.lblKrizPriceValueDN.Text = string.Empty;

                formOrders.lblKrtacenoDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn20"];
                formOrders.lblKrtacenoTimeValueDN.Text = string.Empty;
                formOrders.lblKrtacenoPriceValueDN.Text = string.Empty;

                formOrders.lblLuzenje.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn21"];
                formOrders.lblLuzenjeTimeValueDN.Text = string.Empty;
                formOrders.lblLuzenjePriceValueDN.Text = string.Empty;

                formOrders.lblPovrsinskaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn22"];
                formOrders.lblPovrsinskaTimeValueDN.Text = string.Empty;
                formOrders.lblPovrsinskaPriceValueDN.Text = string.Empty;

                formOrders.lblLetveDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn23"];
                formOrders.lblLetveTimeValueDN.Text = string.Empty;
                formOrders.lblLetvePriceValueDN.Text = string.Empty;

                formOrders.lblRezkanjeDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn24"];
                formOrders.lblRezkanjeTimeValueDN.Text = string.Empty;
                formOrders.lblRezkanjePriceValueDN.Text = string.Empty;

                formOrders.lblProfilZDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn25"];
                formOrders.lblProfilZTimeValueDN.Text = string.Empty;
                formOrders.lblProfilZPriceValueDN.Text = string.Empty;

                formOrders.lblKljucavnicaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn26"];
                formOrders.lblKljucavnicaTimeValueDN.Text = string.Empty;
                formOrders.lblKljucavnicaPriceValueDN.Text = string.Empty;

                formOrders.lblNasadilaDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn28"];
                formOrders.lblNasadilaTimeValueDN.Text = string.Empty;
                formOrders.lblNasadilaPriceValueDN.Text = string.Empty;

                formOrders.lblStekloDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn30"];
                formOrders.lblStekloTimeValueDN.Text = string.Empty;
                formOrders.lblStekloPriceValueDN.Text = string.Empty;

                formOrders.lblSamozapiraloDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn31"];
                formOrders.lblSamozapiraloTimeValueDN.Text = string.Empty;
                formOrders.lblSamozapiraloPriceValueDN.Text = string.Empty;

                formOrders.lblTalnoZapiraloDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn32"];
                formOrders.lblTalnoZapiraloTimeValueDN.Text = string.Empty;
                formOrders.lblTalnoZapiraloPriceValueDN.Text = string.Empty;

                formOrders.lblSestavDN.Text = formOrders.columnNameMELUDN["dataGridViewTextBoxColumn56"];
                formOrders.lblSestavTimeValueDN.Text = string.Empty;
                formOrders.lblSestavPriceValueDN.Text = string.Empty;

                // These three captions are fixed text and do not come from columnNameMELUDN.
                formOrders.lblCenaDebGlob.Text = "Cena deb / glob";
                formOrders.lblCenaDebGlobTimeValueDN.Text = string.Empty;
                formOrders.lblCenaDebGlobPriceValueDN.Text = string.Empty;

                formOrders.lblDodatek.Text = "Dodatek";
                formOrders.lblDodatekTimeValueDN.Text = string.Empty;
                formOrders.lblDodatekValueDN.Text = string.Empty;

                formOrders.lblOpomba.Text = "Komentar";
                formOrders.lblOpombaTimeValueDN.Text = string.Empty;
                formOrders.lblOpombaValueDN.Text = string.Empty;

                // These four total labels are cleared together with the individual rows.
                formOrders.lblSumPosMDN_TIMEValue.Text = string.Empty;
                formOrders.lblSumPosMDN_PRICE_GENValue.Text = string.Empty;
                formOrders.lblSumMDN_TIMEValue.Text = string.Empty;
                formOrders.lblSumMDN_PRICE_GENValue.Text = string.Empty;

            }
        }


        #endregion
    }
}
