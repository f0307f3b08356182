/*
 * Manages the shipment rows in table MELUODPREMA2 for a FormOrders window. GetSelect builds the
 * listing query, and the grid handlers let the user re-date, delete or mark rows as shipped.
 * SaveObdevanOdprema2 writes grid edits back through the table adapter. After a delete or a save,
 * the summed MOD_KOL for each order, position and MOD_PODBOJ is copied into the
 * MOD_KOL_MELUODPREMA column of the in-memory MELUDN table. Row colours come from the quantity and
 * invoice cells, and the print methods fill FastReport data sources through GetData. All methods
 * share the form's dataset, binding sources and grid column names.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FastReport;
using MelbeMex;
using VelraLin;
using System.Linq;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        #region Meluoprema

        /// <summary>
        /// Builds the listing query by replacing text. The block's WHERE holds the always-true
        /// terms 2=2, 3=3 and 4=4, and each active filter replaces one of them. A filter that is
        /// not set leaves its term true, so it does not restrict the result.
        /// </summary>
        private static string GetSelect(FormOrders formOrders)
        {
            // MOD_ROW_ID starts at 0 and is raised before each suspend, so rows are numbered 1, 2,
            // 3 and so on in ORDER BY order. Each MELUSIFRANT lookup picks its description type as
            // MDN_PODBOJ * 100 + offset: for MDN_LES, a row with MDN_PODBOJ 1 reads type 102 and a
            // row with 0 reads type 2. The CASE turns MOD_PODBOJ 0 or 1 into the texts Krilo or
            // Podboj, which other methods read back from the grid.
            var SSQL = @" execute block  returns (MOD_ROW_ID int, MOD_OR_KEY D_ORDER, MOD_POS_KEY SMALLINT, 
                          MOD_PODBOJ_MELUODPREMA2 varchar(20), MOD_IDX INTEGER,
                         MOD_KOL SMALLINT, MOD_KOL_ODP SMALLINT, MOD_DATE_ODPREMA_P DATE, MOD_FAKTURA D_BOOL_F, 
                         MOD_DATE_ODPREMA_T DATE,
                         MDN_OR_KEY D_ORDER, MDN_POS_KEY SMALLINT, 
                         MDN_PODBOJ SMALLINT, OR_CUST varchar(100), 
                         MDN_KOLEKCIJA D_DESC30, MDN_LES D_DESC30, 
                         MDN_KRTACENO D_DESC30, MDN_LUZENJE D_DESC30, 
                         MDN_POVRSINSKA D_DESC30, MDN_KOMISION D_DESC30, 
                         MDN_ST_NAROC D_DESC30, MDN_OPOMBA2 D_DESC60, 
                         MDN_OPOMBA1 D_DESC60, MDN_SIR  NUMERIC(6, 1), 
                         MDN_VIS NUMERIC(6, 1), MDN_DEB NUMERIC(6, 1), 
                         MDN_PRICE D_PRICE, MDN_DISCOUNTP D_PRICE_S, 
                         MDN_VAT D_VAT, MDN_DESC  BLOB, MOD_PODBOJ int, MDN_SESTAVA D_BOOL_F) 
                        as 
                        begin 
                          MOD_ROW_ID = 0;
                          
                          for 
                          SELECT 
                          MOD_OR_KEY,
                          MOD_POS_KEY,

                          CASE 
                          WHEN MOD_PODBOJ = 0 THEN 'Krilo' 
                          WHEN MOD_PODBOJ = 1 THEN 'Podboj' 
                          end MOD_PODBOJ_MELUODPREMA2,
                          MOD_IDX,
                          MOD_KOL,
                          MOD_KOL_ODP,
                          MOD_DATE_ODPREMA_P,
                          MOD_FAKTURA,
                          MOD_DATE_ODPREMA_T,

                          MDN_OR_KEY,
                          MDN_POS_KEY,
                          MDN_PODBOJ,
                          OR_CUST,

                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_KOLEKCIJA and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 1)) as MDN_KOLEKCIJA,
                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_LES and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 2)) as MDN_LES,

                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_KRTACENO and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 10)) as MDN_KRTACENO,
                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_LUZENJE and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 11)) as MDN_LUZENJE,
                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_POVRSINSKA and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 12)) as MDN_POVRSINSKA,
                          MDN_KOMISION,
                          MDN_ST_NAROC,
                          MDN_OPOMBA2,

                          (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_OPOMBA1 and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 25)) as MDN_OPOMBA1,
                          (MDN_SIR - MDN_SIR_K) as MDN_SIR,
                          (MDN_VIS - MDN_VIS_K) as MDN_VIS,
                          MDN_DEB,
                          MDN_PRICE,
                          MDN_DISCOUNTP,
                          MDN_VAT,
                          MDN_DESC,
                          MOD_PODBOJ,
                          MDN_SESTAVA

                          FROM 
                          MELUODPREMA2
                          INNER JOIN meludn g
                          ON mdn_pos_key = mod_pos_key and mdn_or_key = mod_or_key and MDN_PODBOJ = MOD_PODBOJ
                          INNER JOIN ORDERS o on o.OR_KEY = MDN_OR_KEY
                          WHERE 1 = 1 and 2=2 and 3=3 and 4=4  ORDER BY MDN_OR_KEY, MOD_PODBOJ, MOD_POS_KEY
                          into :MOD_OR_KEY, :MOD_POS_KEY,
                             :MOD_PODBOJ_MELUODPREMA2,:MOD_IDX,
                             :MOD_KOL, :MOD_KOL_ODP,:MOD_DATE_ODPREMA_P, :MOD_FAKTURA,
                             :MOD_DATE_ODPREMA_T,
                             :MDN_OR_KEY, :MDN_POS_KEY,
                             :MDN_PODBOJ, :OR_CUST,
                             :MDN_KOLEKCIJA, :MDN_LES,
                             :MDN_KRTACENO, :MDN_LUZENJE,
                             :MDN_POVRSINSKA, :MDN_KOMISION,
                             :MDN_ST_NAROC, :MDN_OPOMBA2,
                             :MDN_OPOMBA1, :MDN_SIR,
                             :MDN_VIS, :MDN_DEB,
                             :MDN_PRICE, :MDN_DISCOUNTP,
                             :MDN_VAT, :MDN_DESC, :MOD_PODBOJ, :MDN_SESTAVA
                             do
                             begin
                             MOD_ROW_ID = MOD_ROW_ID + 1;
                             suspend;
                            end
                        end ";

            string New1 = string.Empty;
            string New2 = string.Empty;
            string Sestava = string.Empty;

            // Trim is used only for the emptiness test; the untrimmed text is what gets quoted
            // into the condition.
            if (!string.IsNullOrEmpty(formOrders.textFrom.Text.Trim()))
            {
                New1 = " MOD_DATE_ODPREMA_P >= " + formOrders.textFrom.Text.Quoted();
                SSQL = SSQL.Replace("2=2", New1);
            }

            // Both date bounds are inclusive, and either can be set without the other, which gives
            // an open-ended range.
            if (!string.IsNullOrEmpty(formOrders.textTo.Text.Trim()))
            {
                New2 = " MOD_DATE_ODPREMA_P <= " + formOrders.textTo.Text.Quoted();
                SSQL = SSQL.Replace("3=3", New2);
            }

            // Only a checked box adds a filter. Convert.ToInt16(true) is 1, giving MDN_SESTAVA =
            // 1, while an unchecked box leaves 4=4 in place rather than selecting MDN_SESTAVA = 0.
            if (formOrders.chbOdpremaSestava.Checked)
            {
                Sestava = " MDN_SESTAVA = " + Convert.ToInt16(formOrders.chbOdpremaSestava.Checked);
                SSQL = SSQL.Replace("4=4", Sestava);
            }

            return SSQL;
        }

        /// <summary>
        /// Asks for one planned shipment date and writes it to every selected grid row, with one
        /// UPDATE per row keyed on MOD_IDX. It then reloads the grid through FillObdevanOdprema2,
        /// but only when the dialog returns OK. Any exception, including one from converting the
        /// date, is shown in a message box and stops the loop.
        /// </summary>
        public void ChangeDateOdprema(VellavikGridView dgvMELUODPREMA2, FormOrders formOrders)
        {
            try
            {
                string datum = string.Empty;
                using (var F = new FormSelectDate())
                {
                    // Seeds the dialog with the first selected row, in grid order, whose column60
                    // cell is not empty. If there is no such row, the dialog starts with an empty
                    // string.
                    foreach (DataGridViewRow row in dgvMELUODPREMA2.Rows)
                    {
                        if (row.Selected && !string.IsNullOrEmpty(row.Cells["dataGridViewTextBoxColumn60"].Value.ToString()))
                        {
                            datum = row.Cells["dataGridViewTextBoxColumn60"].Value.ToString();
                            break;
                        }
                    }

                    F.Date = datum;
                    F.ShowDialog();
                    // F.Date is read back before the result is checked, but it is used only when
                    // the dialog result is OK.
                    datum = F.Date;

                    if (F.DialogResult == DialogResult.OK)
                    {
                        foreach (DataGridViewRow row in dgvMELUODPREMA2.Rows)
                        {
                            if (row.Selected)
                            {
                                // Convert.ToDateTime parses the dialog text with the current
                                // culture, once for each selected row.
                                var parameters = new CollectionParametersSql() 
                                   {
                                        new ParametriSql("MOD_DATE_ODPREMA_P",Convert.ToDateTime(datum)),
                                        new ParametriSql("MOD_IDX",row.Cells["dataGridViewTextBoxColumn58"].Value.ToString())
                                   };

                                SqlFunc.ExecuteCmdSql(@" UPDATE MELUODPREMA2 SET MOD_DATE_ODPREMA_P = @MOD_DATE_ODPREMA_P where MOD_IDX = @MOD_IDX", parameters,true);
                            }
                        }

                        // The grid is rebuilt once, after all the updates, rather than after each
                        // row.
                        FillObdevanOdprema2(formOrders);
                    }
                }

            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// Deletes every selected shipment row after a single confirmation, then refreshes the
        /// MELUDN shipped-quantity totals for the affected positions and reloads the grid. If the
        /// binding source has no current item, the method ends before asking.
        /// </summary>
        public void DeleteObdevanOdprema(VellavikGridView dgvMELUODPREMA2, FormOrders formOrders)
        {
            try
            {
                var drv = (DataRowView)formOrders.mELUODPREMA2BindingSource.Current;
                if (drv == null)
                    return;

                var Result = MessageBoxes.ShowDelete();
                if (Result == DialogResult.Yes)
                {
                    // Cursor position is kept so that it can be restored after FillObdevanOdprema2
                    // rebinds the grid.
                    var CurrentColumn = 0;
                    var CurrentRow = 0;

                    if (dgvMELUODPREMA2.CurrentCell != null)
                    {
                        CurrentColumn = dgvMELUODPREMA2.CurrentCell.ColumnIndex;
                        CurrentRow = dgvMELUODPREMA2.CurrentCell.RowIndex;
                    }

                    // One connection serves all the deletes and sum queries for the selected rows.
                    using (var Conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        Conn.Open();
                        foreach (DataGridViewRow row in dgvMELUODPREMA2.Rows)
                        {
                            if (row.Selected)
                            {
                                // The row is deleted before its group is summed, so the SUM below
                                // already excludes it.
                                using (var delCmd = new FbCommand(@" DELETE FROM MELUODPREMA2 WHERE MOD_IDX = @MOD_IDX", Conn))
                                {
                                    delCmd.Parameters.AddWithValue("@MOD_IDX", row.Cells["dataGridViewTextBoxColumn58"].Value.ToString());
                                    delCmd.ExecuteNonQuery();
                                }

                                // Maps the grid text back to MOD_PODBOJ the way the CASE in
                                // GetSelect produced it: Krilo is 0 and Podboj is 1. Any other
                                // text stays 0.
                                var Podboj = 0;
                                if (row.Cells["dataGridViewTextBoxColumn17"].Value.ToString().Trim() == "Krilo")
                                    Podboj = 0;
                                else if (row.Cells["dataGridViewTextBoxColumn17"].Value.ToString().Trim() == "Podboj")
                                    Podboj = 1;

                                // An aggregate without GROUP BY returns one row. When no shipment
                                // rows are left for the group, its NULL value becomes an empty
                                // string through ToString before MtConvert.StrToInt converts it.
                                var Sum = 0;
                                using (var cmd = new FbCommand(" SELECT sum(MOD_KOL) as MOD_KOL FROM MELUODPREMA2  WHERE MOD_OR_KEY = @MOD_OR_KEY AND MOD_POS_KEY = @MOD_POS_KEY AND MOD_PODBOJ = @MOD_PODBOJ", Conn))
                                {
                                    cmd.Parameters.AddWithValue("@MOD_OR_KEY", row.Cells["dataGridViewTextBoxColumn15"].Value.ToString());
                                    cmd.Parameters.AddWithValue("@MOD_POS_KEY", row.Cells["dataGridViewTextBoxColumn16"].Value.ToString());
                                    cmd.Parameters.AddWithValue("@MOD_PODBOJ", Podboj.ToString());
                                    using (FbDataReader Rd = cmd.ExecuteReader())
                                    {
                                        if (Rd.Read())
                                            Sum = MtConvert.StrToInt(Rd["MOD_KOL"].ToString());

                                        Rd.Close();
                                    }
                                }

                                // DataTable.Select finds the in-memory MELUDN rows for the same
                                // order, position and part. Their MOD_KOL_MELUODPREMA column
                                // receives the new total.
                                var Rows = formOrders.dataSet1.MELUDN.Select("MDN_OR_KEY = " + row.Cells["dataGridViewTextBoxColumn15"].Value.ToString().Quoted() + " AND MDN_POS_KEY = " + row.Cells["dataGridViewTextBoxColumn16"].Value.ToString().Quoted() + " AND MDN_PODBOJ =" + Podboj.ToString().Quoted());
                                foreach (var r in Rows)
                                {
                                        r["MOD_KOL_MELUODPREMA"] = Sum;
                                }

                                // AcceptChanges marks these edits as unchanged, so a later table
                                // adapter update does not treat the MELUDN rows as modified.
                                formOrders.dataSet1.MELUDN.AcceptChanges();
                            }
                        }

                        FillObdevanOdprema2(formOrders);


                        // After the reload, the old cursor position may be past the end. With 5
                        // rows and the cursor on index 4, deleting that row leaves RowCount 4;
                        // since 4 <= 4, the cursor moves to the last row, index 3. The Visible
                        // check matters because a cell in a hidden column cannot become the
                        // current cell.
                        if (formOrders.mELUODPREMA2BindingSource.Count > 0)
                        {
                            if (formOrders.dgvMELUODPREMA2.RowCount <= CurrentRow)
                            {
                                if (formOrders.dgvMELUODPREMA2[CurrentColumn, formOrders.dgvMELUODPREMA2.RowCount - 1].Visible)
                                    formOrders.dgvMELUODPREMA2.CurrentCell = formOrders.dgvMELUODPREMA2[CurrentColumn, formOrders.dgvMELUODPREMA2.RowCount - 1];
                            }

                            else
                            {
                                if (formOrders.dgvMELUODPREMA2[CurrentColumn, CurrentRow].Visible)
                                    formOrders.dgvMELUODPREMA2.CurrentCell = formOrders.dgvMELUODPREMA2[CurrentColumn, CurrentRow];
                            }
                        }

                        Conn.Dispose();
                    }
                }
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// Commits pending grid edits, writes them through the table adapter and reloads
        /// MELUODPREMA2. It then recomputes MOD_KOL_MELUODPREMA for every grid row, selected or
        /// not. The wait cursor set first is restored in finally, even after an error.
        /// </summary>
        public void SaveObdevanOdprema2(FormOrders formOrders)
        {
            try
            {
                #region save
                formOrders.Cursor = Cursors.WaitCursor;
                // Validate and EndEdit push the edit still open in the grid and binding source
                // into the DataTable. Without them, Update would miss the last changed cell.
                formOrders.Validate();
                formOrders.mELUODPREMA2BindingSource.EndEdit();
                formOrders.mELUODPREMA2TableAdapter.Update(formOrders.dataSet1.MELUODPREMA2);

                // Cursor and scroll position are read after Update but before Fill, because Fill
                // reloads the rows the grid is bound to.
                int CurrentColumn = 0;
                int CurrentRow = 0;
                int FirstRowInView = 0;

                if (formOrders.dgvMELUODPREMA2.CurrentCell != null)
                {
                    CurrentColumn = formOrders.dgvMELUODPREMA2.CurrentCell.ColumnIndex;
                    CurrentRow = formOrders.dgvMELUODPREMA2.CurrentCell.RowIndex;
                    FirstRowInView = formOrders.dgvMELUODPREMA2.FirstDisplayedScrollingRowIndex;
                }

                formOrders.mELUODPREMA2TableAdapter.Fill(formOrders.dataSet1.MELUODPREMA2);

                if (formOrders.dgvMELUODPREMA2.CurrentCell != null && formOrders.dgvMELUODPREMA2.Rows.Count > 0 &&
                    formOrders.dgvMELUODPREMA2[CurrentColumn, CurrentRow].Visible)
                {
                    formOrders.dgvMELUODPREMA2.CurrentCell = formOrders.dgvMELUODPREMA2[CurrentColumn, CurrentRow];
                }

                // The save button is disabled because grid and database now agree;
                // MELUODPREMA2_CellDoubleClick enables it again. Colours are reapplied because
                // they are set on the grid rows and are not stored in the data.
                formOrders.btnSaveObdevanOdprema2.Enabled = false;
                SetDataGridObdevanOdpremaColor(formOrders);

                formOrders.dgvMELUODPREMA2.FirstDisplayedScrollingRowIndex = FirstRowInView;
                #endregion

                // This runs after Update, so the sums read from the database include the
                // quantities just saved.
                using (var Conn = new FbConnection(Global.DB.ConnectionString))
                {
                    Conn.Open();
                    // Each grid row queries its own group. Several rows of the same order position
                    // therefore repeat the same query and write the same total.
                    foreach (DataGridViewRow row in formOrders.dgvMELUODPREMA2.Rows)
                    {
                        var Podboj = 0;
                        if (row.Cells["dataGridViewTextBoxColumn17"].Value.ToString().Trim() == "Krilo")
                            Podboj = 0;
                        else if (row.Cells["dataGridViewTextBoxColumn17"].Value.ToString().Trim() == "Podboj")
                            Podboj = 1;

                        using (var cmd = new FbCommand(" SELECT sum(MOD_KOL) as MOD_KOL FROM MELUODPREMA2  WHERE MOD_OR_KEY = @MOD_OR_KEY AND MOD_POS_KEY = @MOD_POS_KEY AND MOD_PODBOJ = @MOD_PODBOJ", Conn))
                        {
                            cmd.Parameters.AddWithValue("@MOD_OR_KEY", row.Cells["dataGridViewTextBoxColumn15"].Value.ToString());
                            cmd.Parameters.AddWithValue("@MOD_POS_KEY", row.Cells["dataGridViewTextBoxColumn16"].Value.ToString());
                            cmd.Parameters.AddWithValue("@MOD_PODBOJ", Podboj.ToString());

                            using (FbDataReader Rd = cmd.ExecuteReader())
                            {

                                // The aggregate returns one row, so this body runs once for each
                                // grid row.
                                while (Rd.Read())
                                {
                                    var Rows = formOrders.dataSet1.MELUDN.Select("MDN_OR_KEY = " + row.Cells["dataGridViewTextBoxColumn15"].Value.ToString().Quoted() + " AND MDN_POS_KEY = " + row.Cells["dataGridViewTextBoxColumn16"].Value.ToString().Quoted() + " AND MDN_PODBOJ =" + Podboj.ToString().Quoted());

                                    foreach (var r in Rows)
                                    {
                                        r["MOD_KOL_MELUODPREMA"] = MtConvert.StrToInt(Rd["MOD_KOL"].ToString());
                                    }
                                }

                                Rd.Close();
                            }
                        }
                    }

                    Conn.Dispose();
                    // As in DeleteObdevanOdprema, the totals are accepted so they are not left as
                    // pending changes.
                    formOrders.dataSet1.MELUDN.AcceptChanges();
                }
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
            finally
            {
                formOrders.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Double-clicking the actual-dispatch-date column marks the current row as fully shipped.
        /// Nothing reaches the database until SaveObdevanOdprema2 runs.
        /// </summary>
        public void MELUODPREMA2_CellDoubleClick(VellavikGridView dgvMELUODPREMA2, FormOrders formOrders, DataGridViewCellEventArgs e)
        {
            try
            {
                // e.RowIndex is -1 for the column header row, which is ignored.
                if (e.RowIndex > -1)
                {
                    if (dgvMELUODPREMA2.Columns[e.ColumnIndex].DataPropertyName == "MOD_DATE_ODPREMA_T")
                    {
                        var Row = dgvMELUODPREMA2.Rows[formOrders.dgvMELUODPREMA2.CurrentCell.RowIndex];

                        // Today's date goes into column83 as dd.MM.yyyy text, and the quantity in
                        // column59 is copied into column85. SetDataGridObdevanOdpremaColor
                        // compares these same two quantity columns, so once colours are reapplied
                        // the row shows as fully shipped.
                        Row.Cells["dataGridViewTextBoxColumn83"].Value = DateTime.Today.ToString("dd.MM.yyyy");
                        Row.Cells["dataGridViewTextBoxColumn85"].Value = Row.Cells["dataGridViewTextBoxColumn59"].Value;

                        // Both the grid EndEdit calls and the CurrencyManager's EndCurrentEdit
                        // move the values into the bound DataRow. That is where the adapter Update
                        // in SaveObdevanOdprema2 reads them.
                        dgvMELUODPREMA2.CurrentRow.DataGridView.EndEdit();
                        dgvMELUODPREMA2.EndEdit();

                        var currencyManager1 = (CurrencyManager)formOrders.dgvMELUODPREMA2.BindingContext[formOrders.dgvMELUODPREMA2.DataSource, formOrders.dgvMELUODPREMA2.DataMember];
                        currencyManager1.EndCurrentEdit();

                        formOrders.btnSaveObdevanOdprema2.Enabled = true;
                    }
                }
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// After each row is painted, draws a 3-pixel aqua frame over it if it is selected. With
        /// integer division 3 / 2 = 1, a row at Top 100 with Height 22 gets a rectangle starting at
        /// y 101 and 19 pixels high. Horizontally it starts after the row headers and spans the
        /// width of the displayed columns minus 2.
        /// </summary>
        public void dgvMELUODPREMA2_RowPostPaint(FormOrders formOrders, object sender, DataGridViewRowPostPaintEventArgs e)
        {

            if (formOrders.dgvMELUODPREMA2.Rows[e.RowIndex].Selected)
            {
                using (var pen = new Pen(Color.Aqua))
                {
                    int borderWidth = 3;
                    pen.Width = borderWidth;

                    int left = e.RowBounds.Left + (borderWidth / 2);
                    int top = e.RowBounds.Top + (borderWidth / 2);
                    int height = e.RowBounds.Height - borderWidth;

                    int width = formOrders.dgvMELUODPREMA2.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed);

                    e.Graphics.DrawRectangle(pen, left + formOrders.dgvMELUODPREMA2.RowHeadersWidth, top, width - 2, height);
                }
            }
        }

        /// <summary>
        /// Each colour depends only on the row's own cells, so recomputing after a header click
        /// gives every row the colour of the data it now shows.
        /// </summary>
        public void dgvMELUODPREMA2_ColumnHeaderMouseClick(FormOrders formOrders)
        {
            SetDataGridObdevanOdpremaColor(formOrders);
        }

        /// <summary>
        /// Colours each row from its quantity (column59), shipped quantity (column85) and invoice
        /// flag (column61), checked in that priority order. A set invoice flag gives orange
        /// whatever the quantities are. Kol 10 with Odp 10 gives light green, and so does 0 with 0.
        /// Kol 10 with Odp 4 gives light salmon, while Odp 0, or Odp 12 above Kol 10, falls to the
        /// last branch.
        /// </summary>
        public static void SetDataGridObdevanOdpremaColor(FormOrders formOrders)
        {
            try
            {
                foreach (DataGridViewRow row in formOrders.dgvMELUODPREMA2.Rows)
                {
                    var Kol = MtConvert.StrToInt(row.Cells["dataGridViewTextBoxColumn59"].Value.ToString());
                    var Odp = MtConvert.StrToInt(row.Cells["dataGridViewTextBoxColumn85"].Value.ToString());
                    var Faktura = MtConvert.StrToBool(row.Cells["dataGridViewTextBoxColumn61"].Value.ToString());

                    if (Faktura)
                    {
                        row.DefaultCellStyle.BackColor = Color.Orange;
                        row.DefaultCellStyle.SelectionBackColor = Color.Orange;
                    }
                    else if (Kol == Odp)
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGreen;
                        row.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                    }
                    else if (Odp > 0 && Odp < Kol)
                    {
                        row.DefaultCellStyle.BackColor = Color.LightSalmon;
                        row.DefaultCellStyle.SelectionBackColor = Color.LightSalmon;
                    }
                    else
                    {
                        // This branch sets only the selection colour and leaves BackColor as it
                        // was.
                        row.DefaultCellStyle.SelectionBackColor = Color.White;
                    }
                }
            }

            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// Prints the shipment list for the From–To date range, with the order of the current
        /// shipment row as OrderData. Error is passed by reference to each data call, and if it
        /// ends up true the report is neither shown nor designed. Exceptions other than FbException
        /// land in this method's catch.
        /// </summary>
        public void PrintObdevanOdprema(FormOrders formOrders, bool openFromReportDesigner)
        {
            try
            {
                var Report = new Report();
                var Error = false;
                var DatumOd = Convert.ToString(formOrders.textFrom.Text);
                var DatumDo = Convert.ToString(formOrders.textTo.Text);

                var drv = (DataRowView)formOrders.mELUODPREMA2BindingSource.Current;

                if (drv == null)
                    return;

                // If Odprema.frx is not in FrxPath, the report stays empty and only the registered
                // data sources reach Show or Design.
                if (File.Exists(Path.Combine(Global.Params.FrxPath, "Odprema.frx")))
                {
                    Report.Load(Path.Combine(Global.Params.FrxPath, "Odprema.frx"));
                }

                // Unlike GetSelect, this query always binds both dates as parameters taken from
                // the text boxes, and BETWEEN includes both ends. Rows are ordered by customer
                // first, then by order, part and position.
                DataTable MasterData = GetData("select " +
" mdn_or_key, " +
" mdn_pos_key, " +
" mdn_podboj, " +
" mod_kol, " +
" MOD_DATE_ODPREMA_P, " +
" OR_CUST, " +
" mdn_komision, " + 
" MDN_ST_NAROC, " +
" MDN_OPOMBA2, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_OPOMBA1 and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 25)) as MDN_OPOMBA1, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_KOLEKCIJA and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 1)) as MDN_KOLEKCIJA, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_LES and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 2)) as MDN_LES, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_KRTACENO and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 10)) as MDN_KRTACENO, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_LUZENJE and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 11)) as MDN_LUZENJE, " +
" (select MSF_DESC from MELUSIFRANT s where s.MSF_KEY = g.MDN_POVRSINSKA and s.MSF_TYPE = (g.MDN_PODBOJ * 100 + 12)) as MDN_POVRSINSKA " +
" from meluodprema2 " +
" join meludn g " +
" on mdn_pos_key = mod_pos_key and mdn_or_key = mod_or_key and mdn_podboj = mod_podboj join ORDERS o on o.OR_KEY = MDN_OR_KEY " +
" where CAST(MOD_DATE_ODPREMA_P AS DATE) BETWEEN @DatumOd AND @DatumDo order by OR_CUST, mdn_or_key, mdn_podboj, mdn_pos_key", ref Error,
                    new FbParameter("@DatumOd", DatumOd), new FbParameter("@DatumDo", DatumDo));

                Report.RegisterData(MasterData, "MasterData");
                Report.GetDataSource("MasterData").Enabled = true;

                // OrderData holds the ORDERS row for MDN_OR_KEY of the current shipment row,
                // together with its customer and project columns.
                var OrderData = GetData(" SELECT * FROM ORDERS " +
                                               " LEFT OUTER JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                               " LEFT OUTER JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) " +
                                               " WHERE OR_KEY = @OR_KEY", ref Error,
                                               new FbParameter("@OR_KEY", drv["MDN_OR_KEY"].ToString()));

                Report.RegisterData(OrderData, "OrderData");
                Report.GetDataSource("OrderData").Enabled = true;

                var CompanyData = PrintMaterials.GetCompanyData(ref Error);
                Report.RegisterData(CompanyData, "CompanyData");
                Report.GetDataSource("CompanyData").Enabled = true;

                // Title is a one-row table holding the report name and the KW label text with its
                // KW: prefix removed.
                var Title = new DataTable();
                Title.Columns.Add("REPORT_NAME", Type.GetType("System.String"));
                Title.Columns.Add("KW", Type.GetType("System.String"));

                var dr = Title.NewRow();
                dr["REPORT_NAME"] = "Odprema";

                dr["KW"] = formOrders.lblKW.Text.Replace("KW:", "");
                Title.Rows.Add(dr);

                Report.RegisterData(Title, "Title");
                Report.GetDataSource("Title").Enabled = true;

                if (!Error)
                {
                    if (openFromReportDesigner)
                        Report.Design();
                    else
                        Report.Show();
                }
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        private static DataTable GetData(string query, ref bool Error)
        {
            // Overload for queries without parameters; it passes an empty parameter array.
            return GetData(query, ref Error, new FbParameter[0]);
        }

        /// <summary>
        /// Runs a query on its own connection and loads the full result into a new DataTable named
        /// Result. On FbException it sets Error to true, shows the message and returns the table as
        /// far as it was filled. Error is never reset to false, so one flag can collect failures
        /// from several calls.
        /// </summary>
        internal static DataTable GetData(string query, ref bool Error, params FbParameter[] parameters)
        {
            var retval = new DataTable("Result");

            try
            {
                using (var Conn = new FbConnection(Global.DB.ConnectionString))
                {
                    Conn.Open();
                    using (var cmd = new FbCommand(query, Conn))
                    {
                        // The given FbParameter objects are added to this command as they are;
                        // each caller in this file creates new ones for every call.
                        foreach (var p in parameters)
                            cmd.Parameters.Add(p);

                        using (FbDataReader Rd = cmd.ExecuteReader())
                        {
                            retval.Load(Rd);
                            Rd.Close();
                        }
                    }
                    Conn.Dispose();
                }
            }
            catch (FbException E)
            {
                Error = true;
                MessageBoxes.ShowErrorException(E);
            }

            return retval;
        }

        /// <summary>
        /// Prints the material report using rows from GetSelect(0, ...) for the From and To texts.
        /// The report file is shared with PrintMaterialPodbojObdevanOdprema, which passes 1
        /// instead. The query runs before the check on the current order, so it runs even when the
        /// method then returns early.
        /// </summary>
        public void PrintMaterialKrilaObdevanOdprema(FormOrders formOrders, bool openFromReportDesigner)
        {
            try
            {
                var Error = false;
                var MasterData = GetData(GetSelect(0, formOrders.textFrom.Text, formOrders.textTo.Text), ref Error);

                var Report = new Report();
                // Material reports take the order from the orders list, not from the dispatch grid
                // as PrintObdevanOdprema does.
                var drv = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (drv == null)
                    return;

                if (File.Exists(Path.Combine(Global.Params.FrxPath, "DelovniNalogObdevanCustomerMat.frx")))
                {
                    Report.Load(Path.Combine(Global.Params.FrxPath, "DelovniNalogObdevanCustomerMat.frx"));
                }

                PrintMaterialObdevanOdprema(formOrders, openFromReportDesigner, Error, MasterData, Report, drv);
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// Same flow as PrintMaterialKrilaObdevanOdprema, with 1 as the first argument to
        /// GetSelect; errors outside GetData are shown by this method's catch.
        /// </summary>
        public void PrintMaterialPodbojObdevanOdprema(FormOrders formOrders, bool openFromReportDesigner)
        {
            try
            {
                var Error = false;
                var MasterData = GetData(GetSelect(1, formOrders.textFrom.Text, formOrders.textTo.Text), ref Error);

                var Report = new Report();
                var drv = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (drv == null)
                    return;

                if (File.Exists(Path.Combine(Global.Params.FrxPath, "DelovniNalogObdevanCustomerMat.frx")))
                {
                    Report.Load(Path.Combine(Global.Params.FrxPath, "DelovniNalogObdevanCustomerMat.frx"));
                }

                PrintMaterialObdevanOdprema(formOrders, openFromReportDesigner, Error, MasterData, Report, drv);
            }
            catch (SystemException E)
            {
                MessageBoxes.ShowErrorException(E);
            }
        }

        /// <summary>
        /// Registers MasterData, OrderData, CompanyData and Title on a report the caller has
        /// already loaded, then shows or designs it. Error arrives by value, carrying the result of
        /// the caller's query, and the calls here can only set it further. OrderData is keyed on
        /// OR_KEY of the current row in the orders list.
        /// </summary>
        private static void PrintMaterialObdevanOdprema(FormOrders formOrders, bool design, bool Error, DataTable MasterData, Report Report, DataRowView drv)
        {
            var retval = MasterData;

            Report.RegisterData(retval, "MasterData");
            Report.GetDataSource("MasterData").Enabled = true;

            var OrderData = GetData(" SELECT * FROM ORDERS " +
                                           " LEFT OUTER JOIN CUSTOMERS ON (CUSTOMERS.CUST_KEY = ORDERS.OR_CUST) " +
                                           " LEFT OUTER JOIN PROJECTS ON (PROJECTS.PR_KEY = ORDERS.OR_PROJECT) " +
                                               " WHERE OR_KEY = @OR_KEY", ref Error,
                                               new FbParameter("@OR_KEY", drv["OR_KEY"].ToString()));

            Report.RegisterData(OrderData, "OrderData");
            Report.GetDataSource("OrderData").Enabled = true;

            var CompanyData = PrintMaterials.GetCompanyData(ref Error);
            Report.RegisterData(CompanyData, "CompanyData");
            Report.GetDataSource("CompanyData").Enabled = true;

            var Title = new DataTable();
            Title.Columns.Add("REPORT_NAME", Type.GetType("System.String"));
            Title.Columns.Add("KW", Type.GetType("System.String"));

            var dr = Title.NewRow();
            dr["REPORT_NAME"] = "Odprema";

            dr["KW"] = formOrders.lblKW.Text.Replace("KW:", "");
            Title.Rows.Add(dr);

            Report.RegisterData(Title, "Title");
            Report.GetDataSource("Title").Enabled = true;

            // A failure anywhere in the chain, including the MasterData query run by the caller,
            // suppresses the report.
            if (!Error)
            {
                if (design)
                    Report.Design();
                else
                    Report.Show();
            }
        }
        #endregion
    }
}
