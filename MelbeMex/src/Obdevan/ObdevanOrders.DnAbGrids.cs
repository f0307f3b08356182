/*
 * Handles clicks, key presses and painting for two grids on FormOrders, the dgvMELUDN item grid
 * and the dgvMELUAB grid; each handler takes the form as an argument and works on its controls
 * directly. A click on a code-list column of the item grid builds a floating ListBox under the
 * cell. The list is filled from Sifrant, filtered by the order customer's price code and, for
 * dependent columns, by other values in the same row; picking an entry is left to
 * listBoxMDN_Click, and entering another cell hides the list. The listBox field is the state these
 * handlers share. Dialog edits and date stamps are committed through the grid and its
 * CurrencyManager, then the Save button is enabled. The AB grid handlers delete or edit the
 * current record, reload the table adapter and restore the grid position.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelbeMex;
using VelraLin;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        /// <summary>
        /// Shows a pick list for the clicked code-list cell, or enables Save for the three columns
        /// checked at the end. The column is identified by the DataPropertyName of CurrentCell,
        /// while the list is positioned from e.RowIndex and e.ColumnIndex.
        /// </summary>
        public void MELUDN_CellMouseClick(FormOrders formOrders, object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header row or on the row header carry an index of -1 and are
            // ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            // The article type comes from dataGridViewTextBoxColumn6 of the clicked row and is
            // read before the column check. Every branch below receives it, and several branches
            // split on whether it is Podboj.
            ArtikelTypes artikelType = (ArtikelTypes)MtConvert.StrToInt(formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn6"].Value.ToString());

            if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KOLEKCIJA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LES" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_TIP" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_ODPIRANJE" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NORMA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SIR" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_VIS" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_DEB" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_MODEL" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KRTACENO" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LUZENJE" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_POVRSINSKA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LETVE" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_REZKANJE" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_ZUNPROF" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_STEKLO" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SAMOZAP" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_TALNOZAP" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KRIZI" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJUCAV" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASADILA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJPOS" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASPOL" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_PROFIL" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_OPOMBA1")
            {
                // Only one pick list exists at a time. The previous one is released before the
                // field is pointed at a new list.
                if (listBox != null) listBox.Dispose();

                // A fresh list is created on every click. Because the previous one was disposed,
                // the MouseMove and Click handlers attached here never pile up on one instance.
                listBox = new ListBox();
                listBox.MouseMove += listBox_MouseMove;
                // The list stays hidden while it is filled and sized, and is shown only at the
                // end.
                listBox.Hide();

                // Passing true clips the rectangle to the part of the cell that is actually
                // visible, so a partly scrolled-out cell yields a narrower rectangle.
                Rectangle rectangle = formOrders.dgvMELUDN.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                // The parent is the form, not the grid, so Left and Top below are form
                // coordinates: fixed offsets passed through Global.DpiRecalc are added to the cell
                // rectangle, placing the list just below the cell.
                listBox.Parent = formOrders;
                listBox.BringToFront();
                // This width is provisional. It is replaced after the entries are measured.
                listBox.Width = rectangle.Width + Global.DpiRecalc(23);
                listBox.Left = Global.DpiRecalc(13) + rectangle.Left;
                listBox.Top = Global.DpiRecalc(164) + rectangle.Top + rectangle.Height;
                listBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);

                DataTable datatable = new DataTable();
                DataGridViewCellCancelEventArgs dataGridViewCellCancelEventArgs = new DataGridViewCellCancelEventArgs(formOrders.dgvMELUDN.CurrentCell.ColumnIndex, formOrders.dgvMELUDN.CurrentCell.RowIndex);

                // Without a current order there is no customer to take the price code from, so the
                // method returns and the new list stays hidden.
                DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (dataRowView == null) return;

                // These sibling cells of the clicked row are the parent values that filter
                // dependent lists. For example, KolVal from dataGridViewTextBoxColumn7 narrows the
                // Les, Tip, Rezkanje and ZunProfil lists to the chosen collection.
                string Code = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn19"].Value.ToString();
                string LesVal = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn8"].Value.ToString();
                string TipVal = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn9"].Value.ToString();
                string OdpiranjeVal = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn10"].Value.ToString();
                string KolVal = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn7"].Value.ToString();
                string Norma = formOrders.dgvMELUDN.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn11"].Value.ToString();

                // The price code is looked up from the current order's OR_CUST value and is passed
                // to every Load and LoadFilter call below.
                int SifCupanja2 = CUSTOMER.GetCenaSif(dataRowView["OR_CUST"].ToString());
                // Reads the same cell as Norma, converted to an int. Only the Sirina and Visina
                // loads pass it as their last argument; the other Load calls pass null.
                int tmp = MtConvert.StrToInt(formOrders.dgvMELUDN["dataGridViewTextBoxColumn11", formOrders.dgvMELUDN.CurrentCell.RowIndex].Value.ToString());

                // Each column below has exactly one branch. Load takes a list type only, while
                // LoadFilter also takes a parent list type and that parent's value from this row.
                // A column added to the outer condition without a branch here would show the empty
                // DataTable created above.
                if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KOLEKCIJA")
                {               
                    datatable = Sifrant.Load(artikelType, MsfTypes.Kolekcija, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LES")
                {              
                    // Clicking an MDN_LES cell lists only the Les entries tied to the Kolekcija
                    // value held in the same row.
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Les, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_TIP")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Tip, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_ODPIRANJE")
                {                 
                    // Odpiranje depends on the row's norm, not on its collection.
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Odpiranje, MsfTypes.Norma, Norma, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NORMA")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.Norma, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SIR")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.Sirina, SifCupanja2, tmp);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_VIS")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.Visina, SifCupanja2, tmp);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_DEB")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.DebelinaGlobina, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_MODEL")
                {
                    // Model entries are filtered by the Tip chosen in the same row.
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Model, MsfTypes.Tip, TipVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KRTACENO")
                {
                    // Krtaceno, Luzenje and Povrsinska all depend on the wood value LesVal.
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Krtaceno, MsfTypes.Les, LesVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LUZENJE")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Luzenje, MsfTypes.Les, LesVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_POVRSINSKA")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Povrsinska, MsfTypes.Les, LesVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_LETVE")
                {
                    // For Podboj the slats follow the collection. For other types they follow the
                    // model code from dataGridViewTextBoxColumn19.
                    if (artikelType == ArtikelTypes.Podboj)
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Letve, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                    }
                    else
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Letve, MsfTypes.Model, Code, SifCupanja2);
                    }
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_REZKANJE")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Rezkanje, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_ZUNPROF")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.ZunProfil, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJUCAV")
                {
                    // The lock list and the Nasadila list further down both depend on the opening
                    // direction chosen in the row.
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.KljucavPrijemnik, MsfTypes.Odpiranje, OdpiranjeVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJPOS")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.KljucavPrijemnikPoz, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASADILA")
                {
                    datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Nasadila, MsfTypes.Odpiranje, OdpiranjeVal, SifCupanja2);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASPOL")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.RazporeditevNasadila, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_STEKLO")
                {
                    // For Podboj the glass list is unfiltered. Other types restrict it to the
                    // row's model code.
                    if (artikelType == ArtikelTypes.Podboj)
                    {
                        datatable = Sifrant.Load(artikelType, MsfTypes.Steklo, SifCupanja2, null);
                    }
                    else
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Steklo, MsfTypes.Model, Code, SifCupanja2);
                    }
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SAMOZAP")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.Samozapiralo, SifCupanja2, null);
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_TALNOZAP")
                {
                    // Here the Podboj case is the filtered one, by Tip, while other types get the
                    // full list.
                    if (artikelType == ArtikelTypes.Podboj)
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.TalnoZapiraloTesnilo, MsfTypes.Tip, TipVal, SifCupanja2);                       
                    }
                    else
                    {
                        datatable = Sifrant.Load(artikelType, MsfTypes.TalnoZapiraloTesnilo, SifCupanja2, null);
                    }
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KRIZI")
                {                 
                    // Podboj filters this list by opening direction; other types filter it by
                    // model code.
                    if (artikelType == ArtikelTypes.Podboj)
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.KriziObNadsvetlobe, MsfTypes.Odpiranje, OdpiranjeVal, SifCupanja2);
                    }
                    else
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.KriziObNadsvetlobe, MsfTypes.Model, Code, SifCupanja2);
                    }
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_PROFIL")
                {
                    // For Podboj the profile list is unfiltered. Other types filter it by
                    // collection.
                    if (artikelType == ArtikelTypes.Podboj)
                    {
                        datatable = Sifrant.Load(artikelType, MsfTypes.Profil, SifCupanja2, null);
                    }
                    else
                    {
                        datatable = Sifrant.LoadFilter(artikelType, MsfTypes.Profil, MsfTypes.Kolekcija, KolVal, SifCupanja2);
                    }
                }
                else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_OPOMBA1")
                {
                    datatable = Sifrant.Load(artikelType, MsfTypes.Opomba1, SifCupanja2, null);
                }

                // The lambda captures formOrders so the shared click handler knows which form to
                // write back to.
                listBox.Click += (sender2, e2) => listBoxMDN_Click(sender2, e2, formOrders);

                // The table must contain a "Text" column; the measuring loop and DisplayMember
                // rely on it. ValueMember is set below, after binding.
                listBox.DataSource = datatable;
               
                // Finds the pixel width of the longest "Text" entry in the list's font. That width
                // is used below to widen the list when an entry is wider than the cell.
                int maxlength = 0;
                foreach (DataRow rw in datatable.Rows)
                {
                    Graphics g = listBox.CreateGraphics();
                    int templength = Convert.ToInt32(g.MeasureString(rw["Text"].ToString(), listBox.Font).Width);
                    if (templength > maxlength) maxlength = templength;
                }

                // For these size and position columns the cell stores the shown text itself. The
                // other columns store the "Value" column, so SelectedValue further down is matched
                // against whichever member is chosen here.
                if
               (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SIR" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_VIS" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_DEB" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJPOS" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASPOL")
                {
                    listBox.ValueMember = "Text";
                }
                else
                {
                    listBox.ValueMember = "Value";
                }

                listBox.DisplayMember = "Text";

                // Height is one item more than the count, capped at 31 items. For example, 5
                // entries give 6 item heights, 30 or more entries give 31, and an empty list still
                // gets 2.
                if (listBox.Items.Count >= 30)
                {
                    listBox.Height = (listBox.ItemHeight * 31);
                }
                else if (listBox.Items.Count > 0)
                {
                    listBox.Height = (listBox.ItemHeight * (listBox.Items.Count + 1));
                }
                else
                {
                    listBox.Height = (listBox.ItemHeight * 2);
                }

                // Example: a 90 px cell with a 140 px longest entry makes the list 140 px plus the
                // padding, so no entry is cut off.
                if (maxlength > rectangle.Width)
                {
                    listBox.Width = maxlength + Global.DpiRecalc(23);
                }
                else
                {
                    listBox.Width = rectangle.Width + Global.DpiRecalc(23);
                }

                // Trims the list so it ends at the form's bottom edge. For example, a client
                // height of 700 with Top 600 and Height 200 leaves a height of 100.
                if ((listBox.Top + listBox.Height) > formOrders.ClientSize.Height)
                {
                    listBox.Height = formOrders.ClientSize.Height - listBox.Top;
                }

                string vs = string.Empty;

                // An empty cell leaves vs empty, so no entry is preselected.
                if (!string.IsNullOrEmpty(formOrders.dgvMELUDN.CurrentCell.Value.ToString()))
                {
                    vs = formOrders.dgvMELUDN.CurrentCell.Value.ToString();
                }

                if (listBox.Items.Count > 0 && !string.IsNullOrEmpty(vs))
                {
                    // Preselects the entry whose member value equals the current cell content, so
                    // the list opens on what the cell already holds.
                    listBox.SelectedValue = vs;
                }

                listBox.Show();                
            }

            // This runs whether or not a pick list was built. These three columns are not
            // pick-list columns, so a click on them only enables Save.
            if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SESTAVA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_FAKTURA" ||
                formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_IZPIS")
            {
                formOrders.btnObdevanOrderSave.Enabled = true;
            }

            return;
        }

        /// <summary>
        /// Draws a 3 px aqua frame around the selected row after the grid paints it.
        /// </summary>
        public void dgvMELUDN_RowPostPaint(FormOrders formOrders, object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (formOrders.dgvMELUDN.Rows[e.RowIndex].Selected)
            {
                using (Pen pen = new Pen(Color.Aqua)) // define border color
                {
                    int penwidth = 3;
                    pen.Width = penwidth;

                    // The frame is inset by half the pen width, which is 1 with integer division,
                    // so the thick stroke stays inside the row. For example, a row with Top 100
                    // and Height 22 gets a frame at top 101 with height 19.
                    int left = e.RowBounds.Left + (penwidth / 2);
                    int top = e.RowBounds.Top + (penwidth / 2);
                    int height = e.RowBounds.Height - penwidth;
                    // The frame spans the displayed columns only and starts after the row header,
                    // so it does not cover the header cell.
                    int width = formOrders.dgvMELUDN.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed);

                    e.Graphics.DrawRectangle(pen, left + formOrders.dgvMELUDN.RowHeadersWidth, top, width - 2, height);
                }
            }
        }

        /// <summary>
        /// Suppresses the content of dataGridViewTextBoxColumn56 for rows whose type cell reads "0"
        /// or "2".
        /// </summary>
        public void dgvMELUDN_CellPainting(FormOrders formOrders, object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (formOrders.dgvMELUDN.Columns["dataGridViewTextBoxColumn56"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                if (formOrders.dgvMELUDN["dataGridViewTextBoxColumn6", e.RowIndex].Value.ToString() == "0" || formOrders.dgvMELUDN["dataGridViewTextBoxColumn6", e.RowIndex].Value.ToString() == "2")
                {
                    // Only the background and border are painted. Setting Handled stops the grid
                    // from drawing the value on top.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Recolours every item row after a header click, using the same rules as
        /// SetDataGridObdevanDnColor.
        /// </summary>
        public void dgvMELUDN_ColumnHeaderMouseClick(FormOrders formOrders)
        {
            SetDataGridObdevanDnColor(formOrders.dgvMELUDN);
        }

        /// <summary>
        /// Double-click actions depend on the column. MDN_CNC_PAR opens an editor for the row's CNC
        /// parameters, and MDN_ODPREMA stamps today's date; any SystemException is shown in a
        /// message box.
        /// </summary>
        public void MELUDN_CellDoubleClick(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_CNC_PAR")
                    {
                        DataGridViewRow dataGridViewRow = formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentCell.RowIndex];
                        using (FormObdevanCncPar formObdevanCncPar = new FormObdevanCncPar())
                        {
                            // The editor starts from the text stored in
                            // dataGridViewTextBoxColumn55, parsed by ObdevanCncPar.Parse, and the
                            // result is written back only when the dialog returns OK.
                            formObdevanCncPar.Value = ObdevanCncPar.Parse(dataGridViewRow.Cells["dataGridViewTextBoxColumn55"].Value.ToString(), false);
                            if (formObdevanCncPar.ShowDialog() == DialogResult.OK)
                            {
                                dataGridViewRow.Cells["dataGridViewTextBoxColumn55"].Value = formObdevanCncPar.Value;
                                // The edit is ended on the grid and then on its CurrencyManager.
                                // Together these push the new cell value into the bound DataRow
                                // before Save is enabled.
                                formOrders.dgvMELUDN.CurrentRow.DataGridView.EndEdit();
                                formOrders.dgvMELUDN.EndEdit();
                                ((CurrencyManager)formOrders.dgvMELUDN.BindingContext[formOrders.dgvMELUDN.DataSource, formOrders.dgvMELUDN.DataMember]).EndCurrentEdit();

                                // Moves one column left and then one right. When both neighbours
                                // are visible this leaves the current cell in its original column,
                                // having made the grid leave it and enter it again.
                                if (formOrders.dgvMELUDN[formOrders.dgvMELUDN.CurrentCell.ColumnIndex - 1, formOrders.dgvMELUDN.CurrentCell.RowIndex].Visible == true)
                                {
                                    formOrders.dgvMELUDN.CurrentCell = formOrders.dgvMELUDN[formOrders.dgvMELUDN.CurrentCell.ColumnIndex - 1, formOrders.dgvMELUDN.CurrentCell.RowIndex];
                                }

                                if (formOrders.dgvMELUDN[formOrders.dgvMELUDN.CurrentCell.ColumnIndex + 1, formOrders.dgvMELUDN.CurrentCell.RowIndex].Visible == true)
                                {
                                    formOrders.dgvMELUDN.CurrentCell = formOrders.dgvMELUDN[formOrders.dgvMELUDN.CurrentCell.ColumnIndex + 1, formOrders.dgvMELUDN.CurrentCell.RowIndex];
                                }

                                formOrders.btnObdevanOrderSave.Enabled = true;
                            }
                        }

                        // Returns so that a CNC double-click never falls through to the
                        // MDN_ODPREMA check.
                        return;
                    }

                    if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_ODPREMA")
                    {
                        DataGridViewRow dataGridViewRow = formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentCell.RowIndex];
                        // Today's date is written as dd.MM.yyyy text into
                        // dataGridViewTextBoxColumn40 of the current row, then committed in the
                        // same two steps as above.
                        dataGridViewRow.Cells["dataGridViewTextBoxColumn40"].Value = DateTime.Today.ToString("dd.MM.yyyy");

                        formOrders.dgvMELUDN.CurrentRow.DataGridView.EndEdit();
                        formOrders.dgvMELUDN.EndEdit();
                        ((CurrencyManager)formOrders.dgvMELUDN.BindingContext[formOrders.dgvMELUDN.DataSource, formOrders.dgvMELUDN.DataMember]).EndCurrentEdit();

                        formOrders.btnObdevanOrderSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Moving into any cell hides the pick list. It stays alive until the next pick-list click
        /// disposes it.
        /// </summary>
        public void MELUDN_CellEnter(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (listBox != null) listBox.Hide();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Pressing Enter in an empty cell copies the value from the same column of the row above,
        /// which speeds up entering repeated rows.
        /// </summary>
        public void MELUDN_KeyPress(FormOrders formOrders, object sender, KeyPressEventArgs e)
        {
            if (formOrders.dgvMELUDN.CurrentCell != null)
            {
                // Row 0 is excluded because it has no row above to copy from.
                if (e.KeyChar == '\r' && formOrders.dgvMELUDN.CurrentRow.Index > 0)
                {
                    // Both null and empty text count as empty. A cell that already has a value is
                    // left unchanged.
                    if
                      (formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentRow.Index].Cells[formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].Name].Value == null ||
                       formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentRow.Index].Cells[formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].Name].Value.ToString() == "")
                    {
                        formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentRow.Index].Cells[formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].Name].Value = formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentRow.Index - 1].Cells[formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].Name].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Instance wrapper that lets callers holding an ObdevanOrders reach the static colouring
        /// method.
        /// </summary>
        public void SetDataGridObdevanDnColor2(VellavikGridView dgvMELUDN)
        {
            SetDataGridObdevanDnColor(dgvMELUDN);           
        }

        /// <summary>
        /// Colours each item row by comparing the total in dataGridViewTextBoxColumn18 with the
        /// count in dataGridViewTextBoxColumn82. Any SystemException is shown in a message box.
        /// </summary>
        public static void SetDataGridObdevanDnColor(VellavikGridView dgvMELUDN)
        {
            try
            {
                foreach (DataGridViewRow rw in dgvMELUDN.Rows)
                {
                    int Vsi = MtConvert.StrToInt(rw.Cells["dataGridViewTextBoxColumn18"].Value.ToString());
                    int ZS = MtConvert.StrToInt(rw.Cells["dataGridViewTextBoxColumn82"].Value.ToString());

                    // Equal counts mean the row is complete and turn it light green, including
                    // when both are 0. For example, Vsi 4 and ZS 4 gives green, Vsi 4 and ZS 2
                    // gives salmon, and Vsi 4 and ZS 0 leaves the row untouched.
                    if (Vsi == ZS)
                    {
                        rw.DefaultCellStyle.BackColor = Color.LightGreen;
                        rw.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                    }
                    else if ((ZS > 0) && ZS < Vsi)
                    {
                        rw.DefaultCellStyle.BackColor = Color.LightSalmon;
                        rw.DefaultCellStyle.SelectionBackColor = Color.LightSalmon;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Deletes the current AB record after the user confirms, writes the deletion to the
        /// database, then reloads the table.
        /// </summary>
        public void DeleteObdevanAB(FormOrders formOrders)
        {
            try
            {
                DialogResult dialogResult = MessageBoxes.ShowDelete(null, null, null);
                if (dialogResult == DialogResult.Yes)
                {
                    // The row is removed from the binding source first. The position read next is
                    // the one after removal, and it is restored once the table has been reloaded.
                    formOrders.MELUABbindingNavigator.BindingSource.RemoveCurrent();
                    int Position = formOrders.mELUABBindingSource.Position;
                    // Pending edits are validated and ended before Update, so Update sends them
                    // together with the deletion.
                    formOrders.Validate();
                    formOrders.mELUABBindingSource.EndEdit();
                    formOrders.mELUABTableAdapter.Update(formOrders.dataSet1.MELUAB);
                    // The reload replaces the table's rows, so the saved position is reapplied
                    // afterwards and the AB row colours are refreshed.
                    formOrders.mELUABTableAdapter.Fill(formOrders.dataSet1.MELUAB);
                    formOrders.mELUABBindingSource.Position = Position;
                    SetDataGridObdevanABColor(formOrders.dgvMELUAB);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Opens the order editor on the current AB record. It shares the form's binding source, so
        /// the dialog works on the same current row.
        /// </summary>
        public void dgvMELUAB_CellDoubleClick(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataRowView dataRowView = (DataRowView)formOrders.mELUABBindingSource.Current;
                if (dataRowView == null) return;

                // The cell coordinates are saved before the dialog opens, because the refill below
                // rebuilds the grid rows.
                int currentColumnIndex = 0;
                int currentRowIndex = 0;

                if (formOrders.dgvMELUAB.CurrentCell != null)
                {
                    currentColumnIndex = formOrders.dgvMELUAB.CurrentCell.ColumnIndex;
                    currentRowIndex = formOrders.dgvMELUAB.CurrentCell.RowIndex;
                }

                using (FormObdevanOrder formObdevanOrder = new FormObdevanOrder())
                {
                    formObdevanOrder.Edit = true;
                    formObdevanOrder.MELUABBindingSource = formOrders.mELUABBindingSource;

                    if (formObdevanOrder.ShowDialog() == DialogResult.OK)
                    {
                        formOrders.mELUABTableAdapter.Fill(formOrders.dataSet1.MELUAB);
                        //Sort after refill
                        formOrders.mELUABBindingSource.Sort = "MAB_KEY DESC";

                        // The cell is restored by index, not by record, so after the refill and
                        // sort it selects whatever record now sits in that row.
                        if (formOrders.mELUABBindingSource.Count > 0 && formOrders.dgvMELUAB[currentColumnIndex, currentRowIndex].Visible == true)
                        {
                            formOrders.dgvMELUAB.CurrentCell = formOrders.dgvMELUAB[currentColumnIndex, currentRowIndex];
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        public void dgvMELUAB_ColumnHeaderMouseClick(FormOrders formOrders)
        {
            SetDataGridObdevanABColor(formOrders.dgvMELUAB);
        }

        /// <summary>
        /// Draws the same inset 3 px aqua frame on the selected AB row as dgvMELUDN_RowPostPaint
        /// does for the item grid.
        /// </summary>
        public void dgvMELUAB_RowPostPaint(FormOrders formOrders, object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (formOrders.dgvMELUAB.Rows[e.RowIndex].Selected)
            {
                using (Pen pen = new Pen(Color.Aqua)) // define border color
                {
                    int penwidth = 3;
                    pen.Width = penwidth;

                    int left = e.RowBounds.Left + (penwidth / 2);
                    int top = e.RowBounds.Top + (penwidth / 2);
                    int height = e.RowBounds.Height - penwidth;
                    int width = formOrders.dgvMELUAB.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed);

                    e.Graphics.DrawRectangle(pen, left + formOrders.dgvMELUAB.RowHeadersWidth, top, width - 2, height);
                }
            }
        }
    }
}
