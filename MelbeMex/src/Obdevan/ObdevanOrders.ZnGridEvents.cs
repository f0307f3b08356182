/*
 * Event-handler bodies for an order form's MELUZN grid, plus one autocomplete helper for the
 * MELUDN grid. Clicking a listed code column builds a pop-up ListBox next to the cell, filled by
 * Sifrant lookups that are keyed by the row's article type, the customer's price code and
 * sometimes a sibling column's value. Clicking any other column recolours the clicked row from its
 * confirmation and transfer flags. The class's listBox field is shared between clicks: it is
 * disposed and rebuilt each time, and its Click handler writes the pick back through
 * listBoxMZN_Click. Painting handlers frame selected rows and blank MZN_SESTAVA for some article
 * types, and an end-edit handler checks the database for order numbers already in use.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace Obdevan
{
	public partial class ObdevanOrders
	{
		/// <summary>
		/// Handles a click in three ways. A listed code column opens the pick list and returns,
		/// MZN_SESTAVA only enables the save button, and any other column recolours the row. The
		/// column tests read CurrentCell, not e.ColumnIndex, so they follow whichever cell the grid
		/// has made current.
		/// </summary>
		public void MELUZN_CellMouseClick(FormOrders formOrders, object sender, DataGridViewCellMouseEventArgs e)
		{
			// Index -1 means a header row or the row-header column; returning here keeps Rows[-1]
			// from ever being indexed.
			if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

			// MZN_PODBOJ holds the article type as a number; it picks the code list family and,
			// for several columns below, which filter key is used.
			ArtikelTypes artikelType = (ArtikelTypes)MtConvert.StrToInt(formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_PODBOJ"].Value.ToString());

			// This set must match the else-if chain below. A listed column with no branch keeps
			// the empty DataTable and shows an empty list two items high.
			if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KOLEKCIJA" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LES" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_TIP" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_ODPIRANJE" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NORMA" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SIR" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_VIS" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_DEB" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_MODEL" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KRTACENO" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LUZENJE" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_POVRSINSKA" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LETVE" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_REZKANJE" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_ZUNPROF" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_STEKLO" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SAMOZAP" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_TALNOZAP" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KRIZI"	||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJUCAV" || 
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASADILA" || 
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJPOS" || 
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASPOL" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_PROFIL" ||
				formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_OPOMBA1")
			{
				// Only one pick list is visible at a time; the previous one is disposed before the
				// field is given a new list.
				if (listBox != null) listBox.Dispose();
				// A fresh ListBox per click means the Click lambda added later is attached once
				// and never piles up across clicks.
				listBox = new ListBox();

				listBox.MouseMove += new MouseEventHandler(listBox_MouseMove);

				// The list stays hidden while it is sized, bound and preselected, and appears only
				// at Show below.
				listBox.Hide();
				// Passing true returns only the visible part of the cell, so a cell scrolled
				// partly out of view yields a narrower rectangle.
				Rectangle rec = formOrders.dgvMELUZN.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

				// The list is parented to the form, not the grid, so it can hang past the grid's
				// edge. The DpiRecalc-scaled offsets are added to the cell's grid coordinates to
				// place it under the cell.
				listBox.Parent = formOrders;
				listBox.BringToFront();
				// This is a first width only; it is recomputed after the items are measured.
				listBox.Width = rec.Width + Global.DpiRecalc(23);
				listBox.Left = Global.DpiRecalc(7) + rec.Left;
				listBox.Top = Global.DpiRecalc(140) + rec.Top + rec.Height;
				listBox.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);

				// dt starts empty instead of null, so binding and the row loop below still work
				// when no branch assigns it.
				DataTable dt = new DataTable();
				DataGridViewCellCancelEventArgs index =
						new DataGridViewCellCancelEventArgs(formOrders.dgvMELUZN.CurrentCell.ColumnIndex, formOrders.dgvMELUZN.CurrentCell.RowIndex);

				// The row's values are read once to serve as filter keys. For example, the MZN_LES
				// list is narrowed to the row's current MZN_KOLEKCIJA, so changing the collection
				// changes the woods offered.
				string customer = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_CUST"].Value.ToString();
				string model = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_MODEL"].Value.ToString();
				string les = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_LES"].Value.ToString();
				string tip = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_TIP"].Value.ToString();
				string odpiranje = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_ODPIRANJE"].Value.ToString();
				string kolekcija = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_KOLEKCIJA"].Value.ToString();
				string norma = formOrders.dgvMELUZN.Rows[e.RowIndex].Cells["MZN_NORMA"].Value.ToString();

				// Every lookup below is scoped by this customer price code.
				int cenaSif = CUSTOMER.GetCenaSif(customer);
				// The same MZN_NORMA cell as norma, parsed to int; it is only passed to the
				// MZN_SIR and MZN_VIS loads.
				int norm = VelraLin.MtConvert.StrToInt(formOrders.dgvMELUZN["MZN_NORMA", formOrders.dgvMELUZN.CurrentCell.RowIndex].Value.ToString());

				// Load returns the whole list of one kind for the article type, while LoadFilter
				// narrows it by another field's value. For example, MZN_ODPIRANJE is filtered by
				// the row's MZN_NORMA and MZN_KLJUCAV by its MZN_ODPIRANJE.
				if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KOLEKCIJA")
					dt = Sifrant.Load(artikelType, MsfTypes.Kolekcija, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LES")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Les, MsfTypes.Kolekcija, kolekcija, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_TIP")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Tip, MsfTypes.Kolekcija, kolekcija, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_ODPIRANJE")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Odpiranje, MsfTypes.Norma, norma, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NORMA")
					dt = Sifrant.Load(artikelType, MsfTypes.Norma, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SIR")
					dt = Sifrant.Load(artikelType, MsfTypes.Sirina, cenaSif, norm);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_VIS")
					dt = Sifrant.Load(artikelType, MsfTypes.Visina, cenaSif, norm);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_DEB")
					dt = Sifrant.Load(artikelType, MsfTypes.DebelinaGlobina, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_MODEL")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Model, MsfTypes.Tip, tip, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KRTACENO")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Krtaceno, MsfTypes.Les, les, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LUZENJE")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Luzenje, MsfTypes.Les, les, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_POVRSINSKA")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Povrsinska, MsfTypes.Les, les, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_LETVE")
				{
					// Podboj rows filter MZN_LETVE by collection; every other type filters it by
					// model.
					if (artikelType == ArtikelTypes.Podboj)
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.Letve, MsfTypes.Kolekcija, kolekcija, cenaSif);
					else
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.Letve, MsfTypes.Model, model, cenaSif);
				}

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_REZKANJE")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Rezkanje, MsfTypes.Kolekcija, kolekcija, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_ZUNPROF")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.ZunProfil, MsfTypes.Kolekcija, kolekcija, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJUCAV")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.KljucavPrijemnik, MsfTypes.Odpiranje, odpiranje, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJPOS")
					dt = Sifrant.Load(artikelType, MsfTypes.KljucavPrijemnikPoz, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASADILA")
					dt = Sifrant.LoadFilter(artikelType, MsfTypes.Nasadila, MsfTypes.Odpiranje, odpiranje, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASPOL")
					dt = Sifrant.Load(artikelType, MsfTypes.RazporeditevNasadila, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_STEKLO")
				{
					// Podboj rows get the full glass list; other types only the glass allowed for
					// the row's model.
					if (artikelType == ArtikelTypes.Podboj)
						dt = Sifrant.Load(artikelType, MsfTypes.Steklo, cenaSif);
					else
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.Steklo, MsfTypes.Model, model, cenaSif);
				}

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SAMOZAP")
					dt = Sifrant.Load(artikelType, MsfTypes.Samozapiralo, cenaSif);

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_TALNOZAP")
				{
					// Here the split is reversed: Podboj rows are filtered by MZN_TIP, other types
					// get the full list.
					if (artikelType == ArtikelTypes.Podboj)
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.TalnoZapiraloTesnilo, MsfTypes.Tip, tip, cenaSif);
					else
						dt = Sifrant.Load(artikelType, MsfTypes.TalnoZapiraloTesnilo, cenaSif);
				}

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KRIZI")
				{
					// Podboj rows filter by opening; other types filter by model.
					if (artikelType == ArtikelTypes.Podboj)
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.KriziObNadsvetlobe, MsfTypes.Odpiranje, odpiranje, cenaSif);
					else
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.KriziObNadsvetlobe, MsfTypes.Model, model, cenaSif);
				}

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_PROFIL")
				{
					// Podboj rows get every profile; other types only those for the row's
					// collection.
					if (artikelType == ArtikelTypes.Podboj)
						dt = Sifrant.Load(artikelType, MsfTypes.Profil, cenaSif);
					else
						dt = Sifrant.LoadFilter(artikelType, MsfTypes.Profil, MsfTypes.Kolekcija, kolekcija, cenaSif);
				}

				else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_OPOMBA1")
					dt = Sifrant.Load(artikelType, MsfTypes.Opomba1, cenaSif);

				// The lambda captures formOrders so the shared click handler knows which form's
				// grid to write the chosen value into.
				listBox.Click += (sender2, e2) => listBoxMZN_Click(sender2, e2, formOrders);
				listBox.DataSource = dt;
				// Each item's Text is measured in the list's 10 pt font to find the widest entry,
				// which later sets the list's width.
				int maxWidth = 0;
				foreach (DataRow dr in dt.Rows)
				{
					Graphics g = listBox.CreateGraphics();
					int width = Convert.ToInt32(g.MeasureString(dr["Text"].ToString(), listBox.Font).Width);
					if (width > maxWidth)
					{
						maxWidth = width;
					}
				}

				// For these five columns SelectedValue is the displayed text itself; for all the
				// others it is the Value column. This also decides what the current cell must hold
				// to be preselected.
				if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SIR" ||
					formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_VIS" ||
					formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_DEB" ||
					formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJPOS" ||
					formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASPOL")
					listBox.ValueMember = "Text";
				else
					listBox.ValueMember = "Value";

				listBox.DisplayMember = "Text";

				// One spare item row is added, capped at 31. For example, 5 items give 6 item
				// heights, 40 items give 31 with a scrollbar, and 0 items give 2.
				if (listBox.Items.Count >= 30)
					listBox.Height = listBox.ItemHeight * 31;
				else if (listBox.Items.Count > 0)
					listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
				else
					listBox.Height = listBox.ItemHeight * 2;

				// The list widens to the longest measured text plus a margin, but never gets
				// narrower than the cell.
				if (maxWidth > rec.Width)
					listBox.Width = maxWidth + Global.DpiRecalc(23);
				else
					listBox.Width = rec.Width + Global.DpiRecalc(23);

				// The list is clipped to the form's bottom edge. For example, Top 600 with Height
				// 300 in an 800-high client area becomes Height 200.
				if (listBox.Top + listBox.Height > formOrders.ClientSize.Height)
					listBox.Height = formOrders.ClientSize.Height - listBox.Top;

				string selectedValue = string.Empty;

				// The existing cell value is matched against ValueMember, so a stored code that is
				// not in the filtered list leaves the list's default selection in place.
				if (!string.IsNullOrEmpty(formOrders.dgvMELUZN.CurrentCell.Value.ToString()))
					selectedValue = formOrders.dgvMELUZN.CurrentCell.Value.ToString();

				if (listBox.Items.Count > 0 && !string.IsNullOrEmpty(selectedValue))
					listBox.SelectedValue = selectedValue;

				listBox.Show();
				return;
			}

			else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SESTAVA")
			{
				// A click on MZN_SESTAVA opens no list; it only allows the row to be saved.
				formOrders.btnSaveMELUZN.Enabled = true;
				return;
			}

			// From here on, clicks on any column outside the lists above only recolour the current
			// row.
			if (formOrders.dgvMELUZN.CurrentRow == null)
				return;

			int rowIndex = formOrders.dgvMELUZN.CurrentRow.Index;
			if (rowIndex == -1)
				return;

			// The grid-wide selection colour is reset first, so a row with no flags shows a white
			// selection.
			formOrders.dgvMELUZN.DefaultCellStyle.SelectionBackColor = Color.White;

			// Both flags are read as integers from the row's cells; an unparsed value falls to the
			// StrToInt result and matches no branch.
			int potrditev = MtConvert.StrToInt(formOrders.dgvMELUZN.Rows[rowIndex].Cells["MZN_POTRDITEV"].Value.ToString());
			int prenos = MtConvert.StrToInt(formOrders.dgvMELUZN.Rows[rowIndex].Cells["MZN_PRENOS"].Value.ToString());

			// Confirmation state 1 colours the row coral, 2 colours it lemon; other values leave
			// the row's previous BackColor unchanged.
			if (potrditev == 1)
			{
				formOrders.dgvMELUZN.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightCoral;
				formOrders.dgvMELUZN.DefaultCellStyle.SelectionBackColor = Color.LightCoral;
			}
			else if (potrditev == 2)
			{
				formOrders.dgvMELUZN.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LemonChiffon;
				formOrders.dgvMELUZN.DefaultCellStyle.SelectionBackColor = Color.LemonChiffon;
			}

			// This is checked last, so a transferred row shows green even when a confirmation
			// colour was just set. SelectionBackColor is grid-wide and follows the last clicked
			// row.
			if (prenos == 1)
			{
				formOrders.dgvMELUZN.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
				formOrders.dgvMELUZN.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
			}
		}

		/// <summary>
		/// Fills an autocomplete source for the five size and position columns of the current
		/// MELUZN row, using the same keys and lookups as the pick list but taking only each row's
		/// Text. Only those five columns assign dt.
		/// </summary>
		public void FillAutoTextMzn(FormOrders formOrders, AutoCompleteStringCollection dataCollection, string name)
		{
			DataTable dt = null;

			ArtikelTypes artikelType = (ArtikelTypes)MtConvert.StrToInt(formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_PODBOJ"].Value.ToString());
			// The customer comes from the row's own MZN_CUST cell, as in the click handler.
			string customer = formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_CUST"].Value.ToString();
			int cenaSif = CUSTOMER.GetCenaSif(customer);
			int norm = VelraLin.MtConvert.StrToInt(formOrders.dgvMELUZN["MZN_NORMA", formOrders.dgvMELUZN.CurrentCell.RowIndex].Value.ToString());

			if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_SIR")
				dt = Sifrant.Load(artikelType, MsfTypes.Sirina, cenaSif, norm);

			else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_VIS")
				dt = Sifrant.Load(artikelType, MsfTypes.Visina, cenaSif, norm);

			else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_DEB")
				dt = Sifrant.Load(artikelType, MsfTypes.DebelinaGlobina, cenaSif);

			else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_KLJPOS")
				dt = Sifrant.Load(artikelType, MsfTypes.KljucavPrijemnikPoz, cenaSif);

			else if (formOrders.dgvMELUZN.Columns[formOrders.dgvMELUZN.CurrentCell.ColumnIndex].DataPropertyName == "MZN_NASPOL")
				dt = Sifrant.Load(artikelType, MsfTypes.RazporeditevNasadila, cenaSif);
			
			// Each Text is appended as is, so repeated calls on one collection add entries again.
			foreach (DataRow dr in dt.Rows)
			{
				dataCollection.Add(dr["Text"].ToString());
			}
		}
		
		/// <summary>
		/// The MELUDN version of the same autocomplete fill. Here the article type and norm come
		/// from designer-named columns, and the customer comes from the order currently selected in
		/// oRDERSBindingSource.
		/// </summary>
		public void FillAutoTextMdn(FormOrders formOrders, AutoCompleteStringCollection dataCollection, string name)
		{
			DataTable dt = null;

 			ArtikelTypes artikelType = (ArtikelTypes)MtConvert.StrToInt(formOrders.dgvMELUDN.Rows[formOrders.dgvMELUDN.CurrentCell.RowIndex].Cells["dataGridViewTextBoxColumn6"].Value.ToString());
			DataRowView dr = (DataRowView)formOrders.oRDERSBindingSource.Current;
			// With no current order there is no customer, so nothing is added to the collection.
			if (dr == null) return;
			int cenaSif = CUSTOMER.GetCenaSif(dr["OR_CUST"].ToString());
			int norm = VelraLin.MtConvert.StrToInt(formOrders.dgvMELUDN["dataGridViewTextBoxColumn11", formOrders.dgvMELUDN.CurrentCell.RowIndex].Value.ToString());

			if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SIR")
				dt = Sifrant.Load(artikelType, MsfTypes.Sirina, cenaSif, norm);

			else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_VIS")
				dt = Sifrant.Load(artikelType, MsfTypes.Visina, cenaSif, norm);

			else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_DEB")
				dt = Sifrant.Load(artikelType, MsfTypes.DebelinaGlobina, cenaSif);

			else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJPOS")
				dt = Sifrant.Load(artikelType, MsfTypes.KljucavPrijemnikPoz, cenaSif);

			else if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASPOL")
				dt = Sifrant.Load(artikelType, MsfTypes.RazporeditevNasadila, cenaSif);
			
			foreach (DataRow dr2 in dt.Rows)
			{
				dataCollection.Add(dr2["Text"].ToString());
			}
		}

		/// <summary>
		/// Draws a 3-pixel aqua frame around a selected row after the grid has painted it, spanning
		/// only the displayed columns.
		/// </summary>
		public void dgvMELUZN_RowPostPaint(FormOrders formOrders, object sender, DataGridViewRowPostPaintEventArgs e)
		{
			if (formOrders.dgvMELUZN.Rows[e.RowIndex].Selected)
			{
				using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Aqua))
				{
					int borderSize = 3;
				   
					//set the border size
					p.Width = borderSize;
				   
					//set the length for border line
					int startX = e.RowBounds.Left + borderSize / 2;
					// Offsetting by half the pen width (3 / 2 = 1 in integer math) and shrinking
					// the height by the full width keeps the thick line inside the row bounds.
					int startY = e.RowBounds.Top + borderSize / 2;                  
					int height = e.RowBounds.Height - borderSize;
					// The width is the sum of the currently displayed column widths, so hidden or
					// scrolled-off columns are left out of the frame.
					int width = formOrders.dgvMELUZN.Columns.GetColumnsWidth(DataGridViewElementStates.Displayed); 

					// draw the border
					e.Graphics.DrawRectangle(p, startX+formOrders.dgvMELUZN.RowHeadersWidth, startY, width-2, height);
				}
			}
		}

		/// <summary>
		/// For MZN_SESTAVA cells on rows whose MZN_PODBOJ text is "0" or "2", only the background
		/// and border are painted, so the cell shows no content. The type is compared as raw text,
		/// not as ArtikelTypes.
		/// </summary>
		public void dgvMELUZN_CellPainting(FormOrders formOrders, object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (formOrders.dgvMELUZN.Columns["MZN_SESTAVA"].Index == e.ColumnIndex && e.RowIndex >= 0)
			{
                                if (formOrders.dgvMELUZN["MZN_PODBOJ", e.RowIndex].Value.ToString() == "0" || formOrders.dgvMELUZN["MZN_PODBOJ", e.RowIndex].Value.ToString() == "2")
				{
					// Handled = true stops the grid's default painting, which would otherwise draw
					// the content over the blanked cell.
					e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// After MZN_ST_NAROC is edited on a row whose MZN_POTRDITEV is 0, two database checks warn
		/// if that number is already used. Neither check undoes the edit.
		/// </summary>
		public void dgvMELUZN_CellEndEdit(FormOrders formOrders, object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex == -1) return;

				// All four conditions must hold. Blank or null order numbers and rows already at
				// another confirmation state are skipped with no query.
				if (formOrders.dgvMELUZN.Columns[e.ColumnIndex].DataPropertyName == "MZN_ST_NAROC" && 
					formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_ST_NAROC"].Value != null &&
					!string.IsNullOrEmpty(formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_ST_NAROC"].Value.ToString()) &&
					MtConvert.StrToInt(formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_POTRDITEV"].Value.ToString()) == 0)
				{
					int rezultat = 0;
					// poglej, če za to številko v ime ze imas narejeno potrditev naročila
					using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
					{
						cn.Open();
						// The order number is passed as a parameter, not pasted into the SQL text;
						// only rows with a non-empty MZN_AB_KEY are counted.
						using (FbCommand cmd = new FbCommand(" SELECT COUNT(*) AS COU FROM MELUZN WHERE MZN_ST_NAROC = @ST_NAROC AND MZN_AB_KEY <> ''", cn))
						{
							cmd.Parameters.AddWithValue("@ST_NAROC", formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_ST_NAROC"].Value.ToString());
							using (FbDataReader dr = cmd.ExecuteReader())
							{
								if (dr.Read())
								{
									rezultat = VelraLin.MtConvert.StrToInt(dr["COU"].ToString());
								}
								dr.Close();
							}
						}
						cn.Dispose();
					}
					// The message is informational only; the edited value stays in the cell.
					if (rezultat > 0)
					{
						MessageBoxes.ShowInfo("Ta številka naročila že ima narejeno Potrditev naročila.");
					}

					string delovnaStevilka = string.Empty;
					// poglej če narocilo, ki ima narejeno potrditev še ne obstaja v melunu
					using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
					{
						cn.Open();
						// FIRST 1 is Firebird's row limit, so at most one MELUDN row is read, and
						// its MDN_OR_KEY is appended to the message.
						using (FbCommand cmd = new FbCommand(" SELECT FIRST 1 MDN_OR_KEY FROM MELUDN WHERE MDN_ST_NAROC = @ST_NAROC AND MDN_AB_KEY <> ''", cn))
						{
							cmd.Parameters.AddWithValue("@ST_NAROC", formOrders.dgvMELUZN.Rows[formOrders.dgvMELUZN.CurrentCell.RowIndex].Cells["MZN_ST_NAROC"].Value.ToString());
							using (FbDataReader dr = cmd.ExecuteReader())
							{
								if (dr.Read())
								{
									delovnaStevilka = dr["MDN_OR_KEY"].ToString();
								}
								dr.Close();
							}
						}
						cn.Dispose();
					}
					// An empty result leaves delovnaStevilka empty, and no second message is
					// shown.
					if (!string.IsNullOrEmpty(delovnaStevilka))
					{
						MessageBoxes.ShowInfo("Ta številka naročila je že v delovnem nalogu: " + delovnaStevilka);
					}
				}
			}
			catch (SystemException ex)
			{
				// FbException derives from DbException and so from SystemException. Connection and
				// query errors are therefore shown in a message box instead of escaping the grid
				// event.
				MessageBoxes.ShowErrorException(ex);
			}
		}
	}
}
