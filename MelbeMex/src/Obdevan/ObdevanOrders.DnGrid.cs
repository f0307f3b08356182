/*
 * Works on the dgvMELUDN grid of the order form, which holds the MDN rows of an order. It
 * recalculates time and price for the current row and copies the per-attribute results into a
 * block of labels. It turns stored codes in grid cells into display names and builds the generated
 * description text for the current row. It also lets some combo-box cells keep typed values that
 * are not in their item list. CalculateTimePriceDN reads the static dicTime and dicPrice
 * dictionaries on CalculateGenerateTimeAndPrice, so the Calculate call that fills them has to run
 * before the labels are read. The grid and text handlers catch SystemException and show it through
 * MessageBoxes instead of rethrowing it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelraLin;
using MelbeMex;

namespace Obdevan
{
	public partial class ObdevanOrders
	{
		/// <summary>
		/// Recalculates time and price for one MDN row of an order and shows the breakdown in the
		/// DN label block. First the customer's price code is looked up. That code, the row and the
		/// order are passed to CalculateGenerateTimeAndPrice.Calculate with ObdevanTypes.MDN, and
		/// CalculateMznMdnTimeAndMznMdnPriceGen is called for the same type. Only after that are
		/// the captions, times, prices and the quantity totals copied from the shared dictionaries
		/// and the row into the form's labels.
		/// </summary>
		public void CalculateTimePriceDN(FormOrders formOrders, DataRowView currentObdevanDn, DataRowView currentOrders)
		{
			// The price code comes from the order's OR_CUST value and is passed to Calculate, so
			// the same row can price differently for different customers.
			int cenaSif = CUSTOMER.GetCenaSif(currentOrders["OR_CUST"].ToString());
			// Calculate writes its results into the static dictionaries dicTime and dicPrice. The
			// label block below reads those shared dictionaries, so it always shows the results of
			// the most recent Calculate call, whichever row that call was for.
			CalculateGenerateTimeAndPrice.Calculate(currentObdevanDn, currentOrders, ObdevanTypes.MDN, cenaSif);
			CalculateMznMdnTimeAndMznMdnPriceGen(formOrders, ObdevanTypes.MDN);

			// If the header map or either dictionary is empty, the whole block is skipped and the
			// labels keep their previous text. When the block runs, every key read below has to be
			// present, because the dictionaries are indexed directly and an absent key throws.
			if (formOrders.columnNameMELUDN.Count > 0 && CalculateGenerateTimeAndPrice.dicTime.Count > 0 && CalculateGenerateTimeAndPrice.dicPrice.Count > 0)
			{
				// Each attribute fills three labels: the caption comes from the columnNameMELUDN
				// header map, and the time and price come from dicTime and dicPrice under the same
				// column key. A value whose default string is exactly "0" is shown as blank, and
				// any other value is shown with N2. For example, 0 becomes "" and 12.5 becomes
				// "12.50", with the decimal separator taken from the current culture.
				formOrders.lblKolekcijaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn7"];
				formOrders.lblKolekcijaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn7"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn7"].ToString("N2");
				formOrders.lblKolekcijaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn7"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn7"].ToString("N2");

				formOrders.lblProfilDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn57"];
				formOrders.lblProfilTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn57"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn57"].ToString("N2");
				formOrders.lblProfilPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn57"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn57"].ToString("N2");

				formOrders.lblVrstaLesaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn8"];
				formOrders.lblVrstaLesaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn8"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn8"].ToString("N2");
				formOrders.lblVrstaLesaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn8"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn8"].ToString("N2");

				formOrders.lblTipDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn9"];
				formOrders.lblTipTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn9"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn9"].ToString("N2");
				formOrders.lblTipPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn9"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn9"].ToString("N2");

				formOrders.lblOdpiranjeDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn10"];
				formOrders.lblOdpiranjeTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn10"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn10"].ToString("N2");
				formOrders.lblOdpiranjePriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn10"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn10"].ToString("N2");

				formOrders.lblNormaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn11"];
				formOrders.lblNormaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn11"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn11"].ToString("N2");
				formOrders.lblNormaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn11"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn11"].ToString("N2");

				formOrders.lblModelDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn19"];
				formOrders.lblModelTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn19"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn19"].ToString("N2");
				formOrders.lblModelPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn19"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn19"].ToString("N2");

				formOrders.lblKrizDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn44"];
				formOrders.lblKrizTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn44"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn44"].ToString("N2");
				formOrders.lblKrizPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn44"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn44"].ToString("N2");

				formOrders.lblKrtacenoDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn20"];
				formOrders.lblKrtacenoTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn20"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn20"].ToString("N2");
				formOrders.lblKrtacenoPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn20"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn20"].ToString("N2");

				formOrders.lblLuzenje.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn21"];
				formOrders.lblLuzenjeTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn21"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn21"].ToString("N2");
				formOrders.lblLuzenjePriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn21"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn21"].ToString("N2");

				formOrders.lblPovrsinskaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn22"];
				formOrders.lblPovrsinskaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn22"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn22"].ToString("N2");
				formOrders.lblPovrsinskaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn22"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn22"].ToString("N2");

				formOrders.lblLetveDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn23"];
				formOrders.lblLetveTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn23"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn23"].ToString("N2");
				formOrders.lblLetvePriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn23"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn23"].ToString("N2");

				formOrders.lblRezkanjeDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn24"];
				formOrders.lblRezkanjeTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn24"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn24"].ToString("N2");
				formOrders.lblRezkanjePriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn24"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn24"].ToString("N2");

				formOrders.lblProfilZDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn25"];
				formOrders.lblProfilZTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn25"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn25"].ToString("N2");
				formOrders.lblProfilZPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn25"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn25"].ToString("N2");

				formOrders.lblKljucavnicaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn26"];
				formOrders.lblKljucavnicaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn26"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn26"].ToString("N2");
				formOrders.lblKljucavnicaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn26"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn26"].ToString("N2");

				formOrders.lblNasadilaDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn28"];
				formOrders.lblNasadilaTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn28"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn28"].ToString("N2");
				formOrders.lblNasadilaPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn28"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn28"].ToString("N2");

				formOrders.lblStekloDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn30"];
				formOrders.lblStekloTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn30"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn30"].ToString("N2");
				formOrders.lblStekloPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn30"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn30"].ToString("N2");

				formOrders.lblSamozapiraloDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn31"];
				formOrders.lblSamozapiraloTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn31"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn31"].ToString("N2");
				formOrders.lblSamozapiraloPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn31"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn31"].ToString("N2");

				formOrders.lblTalnoZapiraloDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn32"];
				formOrders.lblTalnoZapiraloTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn32"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"dataGridViewTextBoxColumn32"].ToString("N2");
				formOrders.lblTalnoZapiraloPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn32"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn32"].ToString("N2");

				// The assembly row takes its caption from a column key, but its time and price
				// come from separate keys (MDN_MSF_TIME_SESTAVA and MDN_MSF_CENA_SESTAVA). Those
				// two keys must therefore exist in the dictionaries as well.
				formOrders.lblSestavDN.Text = formOrders.columnNameMELUDN[$"dataGridViewTextBoxColumn56"];
				formOrders.lblSestavTimeValueDN.Text = CalculateGenerateTimeAndPrice.dicTime[$"MDN_MSF_TIME_SESTAVA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicTime[$"MDN_MSF_TIME_SESTAVA"].ToString("N2");
				formOrders.lblSestavPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"MDN_MSF_CENA_SESTAVA"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"MDN_MSF_CENA_SESTAVA"].ToString("N2");

				// The next three rows have fixed captions and no time value, so only their price
				// labels are filled from dicPrice.
				formOrders.lblCenaDebGlob.Text = "Cena deb / glob";
				formOrders.lblCenaDebGlobTimeValueDN.Text = "";
				formOrders.lblCenaDebGlobPriceValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"Cena deb/glob"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"Cena deb/glob"].ToString("N2");

				formOrders.lblDodatek.Text = "Dodatek";
				formOrders.lblDodatekTimeValueDN.Text = "";
				formOrders.lblDodatekValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"Dodatek"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"Dodatek"].ToString("N2");

				// The Opomba1 row takes its price from the dataGridViewTextBoxColumn34 key and,
				// like the two rows above, shows no time.
				formOrders.lblOpomba.Text = "Opomba1";
				formOrders.lblOpombaTimeValueDN.Text = "";
				formOrders.lblOpombaValueDN.Text = CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn34"].ToString() == "0" ? "" : CalculateGenerateTimeAndPrice.dicPrice[$"dataGridViewTextBoxColumn34"].ToString("N2");

				// The line totals multiply the row's per-unit time and generated price by MDN_KOL,
				// each parsed with StrToFloatCC. The time total uses the default ToString and the
				// price total uses N2. For example, a time of 1.5 with a quantity of 4 shows "6",
				// and a price of 20 with a quantity of 4 shows "80.00".
				formOrders.lblSumPosMDN_TIMEValue.Text = (MtConvert.StrToFloatCC(currentObdevanDn["MDN_TIME"].ToString()) * MtConvert.StrToFloatCC(currentObdevanDn["MDN_KOL"].ToString())).ToString();
				formOrders.lblSumPosMDN_PRICE_GENValue.Text = (MtConvert.StrToFloatCC(currentObdevanDn["MDN_PRICE_GEN"].ToString()) * MtConvert.StrToFloatCC(currentObdevanDn["MDN_KOL"].ToString())).ToString("N2");
			}
		}

		/// <summary>
		/// CellFormatting handler for dgvMELUDN. It replaces stored codes with display text only in
		/// the painted value, so the bound data keeps the raw codes. Column index 0 is never
		/// formatted.
		/// </summary>
		public void MELUDN_CellFormatting(FormOrders formOrders, object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				if (e.ColumnIndex > 0)
				{
					// MDN_PODBOJ holds the codes 0, 1 and 2, which are shown as three fixed words.
					// Any other non-empty value is displayed unchanged.
					if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_PODBOJ")
					{
						if (e.Value != null && e.Value.ToString() != "")
						{
							if (e.Value.ToString() == "0")
								e.Value = "Krilo";
							else if (e.Value.ToString() == "1")
								e.Value = "Podboj";
							else if (e.Value.ToString() == "2")
								e.Value = "Obloga";
						}
					}
					else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KOLEKCIJA"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LES"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_TIP"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_ODPIRANJE"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_NORMA"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_MODEL"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KRTACENO"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LUZENJE"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_POVRSINSKA"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LETVE"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_REZKANJE"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_ZUNPROF"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KLJUCAV"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_NASADILA"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KRIZI"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_STEKLO"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_SAMOZAP"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_TALNOZAP"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_PROFIL"
							 || formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_OPOMBA1"
							)
					{
						// In the lookup columns, null or empty cells are left as they are, so
						// blank cells never reach GetNameComboBox.
						if (e.Value != null && e.Value.ToString() != "")
						{
							// vrsta is a per-column code that is later combined with the row's
							// value from another column to form one lookup key. The codes are not
							// consecutive; 6 to 8 and 17 are skipped. A column that matches none
							// of the branches keeps 0.
							var vrsta = 0;

							if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KOLEKCIJA")
								vrsta = 1;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LES")
								vrsta = 2;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_TIP")
								vrsta = 3;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_ODPIRANJE")
								vrsta = 4;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_NORMA")
								vrsta = 5;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_MODEL")
								vrsta = 9;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KRTACENO")
								vrsta = 10;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LUZENJE")
								vrsta = 11;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_POVRSINSKA")
								vrsta = 12;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_LETVE")
								vrsta = 13;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_REZKANJE")
								vrsta = 14;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_ZUNPROF")
								vrsta = 15;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KLJUCAV")
								vrsta = 16;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_NASADILA")
								vrsta = 18;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_NASPOL")
								vrsta = 19;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_STEKLO")
								vrsta = 20;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_SAMOZAP")
								vrsta = 21;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_TALNOZAP")
								vrsta = 22;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_KRIZI")
								vrsta = 23;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_PROFIL")
								vrsta = 24;
							else if (formOrders.dgvMELUDN.Columns[e.ColumnIndex].DataPropertyName == "MDN_OPOMBA1")
								vrsta = 25;

							// The prefix is read from dataGridViewTextBoxColumn6 in the same row
							// and placed in the hundreds. For example, a prefix of 3 with MDN_LES
							// (code 2) gives 302. The prefix and the column code stay separate
							// because every code here is below 100.
							var red = MtConvert.StrToInt(formOrders.dgvMELUDN["dataGridViewTextBoxColumn6", e.RowIndex].Value.ToString());
							vrsta = red * 100 + vrsta;
							// GetNameComboBox turns the stored value and the combined key into the
							// text shown in the cell.
							e.Value = GetNameComboBox(e.Value.ToString(), vrsta);
						}
					}
				}
			}
			catch (SystemException se)
			{
				// If anything above throws, e.Value keeps whatever it held at that point, and the
				// error is shown to the user.
				MessageBoxes.ShowErrorException(se);
			}
		}
		/// <summary>
		/// Generates the description for the current MDN row in the chosen language and shows it in
		/// textMDN_DESC. Both binding sources must have a current row, otherwise the method returns
		/// without doing anything.
		/// </summary>
		public void GenerateObdevanText(FormOrders formOrders, ObdevanDnSloDeuDesc.ObdevanLanguage _lang)
		{
			try
			{
				// The current rows come from the two binding sources, so the text is always built
				// for the row the user has selected.
				DataRowView rowDN = (DataRowView)formOrders.mELUDNBindingSource.Current;
				if (rowDN == null)
					return;

				DataRowView rowOrder = (DataRowView)formOrders.oRDERSBindingSource.Current;
				if (rowOrder == null)
					return;

				// Generate gets the MDN row, the order row, the language and the type. After it
				// returns, MDN_DESC is read back from the same row.
				ObdevanDnSloDeuDesc.Generate(rowDN, rowOrder, _lang, ObdevanTypes.MDN);

				// A DBNull column converts to an empty string, so a missing description leaves the
				// text box as it was. A non-empty value must be a byte array, otherwise the cast
				// throws and the catch below handles it.
				if (!string.IsNullOrEmpty(rowDN["MDN_DESC"].ToString()))
				{
					var bite = (byte[])rowDN["MDN_DESC"];
					// The stored bytes are decoded as UTF-8 over their full length.
					formOrders.textMDN_DESC.Text = Encoding.UTF8.GetString(bite, 0, bite.Length);
				}
				// The save button is enabled once generation has run, even when no description
				// text was loaded.
				formOrders.btnObdevanOrderSave.Enabled = true;
			}
			catch (SystemException se)
			{
				MessageBoxes.ShowErrorException(se);
			}
		}
	
		/// <summary>
		/// CellValidating handler for dgvMELUDN. In the size, thickness, key-position and
		/// MDN_NASPOL columns, it lets a combo-box cell keep a typed value that is not in its item
		/// list. The value is written to the cell and the edit is committed, so it reaches the data
		/// instead of being refused.
		/// </summary>
		public void MELUDN_CellValidating(FormOrders formOrders, object sender, DataGridViewCellValidatingEventArgs e)
		{
			try
			{
				// cb is null when the current cell is not a combo-box cell. In that case the inner
				// block is skipped and validation goes on as usual.
				var cb = formOrders.dgvMELUDN.CurrentCell as DataGridViewComboBoxCell;
				// The check uses the grid's CurrentCell rather than e.ColumnIndex. Both point to
				// the same cell while that cell's own edit is being validated.
				if (formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_SIR"
					|| formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_VIS"
					|| formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_DEB"
					|| formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_KLJPOS"
					|| formOrders.dgvMELUDN.Columns[formOrders.dgvMELUDN.CurrentCell.ColumnIndex].DataPropertyName == "MDN_NASPOL")
				{
					// Values that are already among the items need no handling and pass through
					// normal validation.
					if (cb != null && !cb.Items.Contains(e.FormattedValue))
					{
						// Typed text that is empty is not written to the cell, but the edit is
						// still committed.
						if (!String.IsNullOrEmpty(e.FormattedValue.ToString()))
						{
							cb.Value = e.FormattedValue;
						}
						// Committing here pushes the new value into the cell's data during
						// validation, so the value the user typed stays in place.
						formOrders.dgvMELUDN.CommitEdit(DataGridViewDataErrorContexts.Commit);
					}
				}
			}
			catch (SystemException se)
			{
				// Errors during validation are shown to the user, and the event is not cancelled.
				MessageBoxes.ShowErrorException(se);
			}
		}
	}
}
