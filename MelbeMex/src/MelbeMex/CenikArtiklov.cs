/*
 * Loads a price list from the first worksheet of an Excel file into a list of articles and answers
 * price lookups from it. A row whose first cell starts with x supplies the category names for
 * columns 7 to 19. Every other non-empty row becomes an Artikel with scaling flags, a code,
 * dimensions and one price per category. Create shares one instance through Global.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelraLin;

namespace MelbeMex {
    public class CenikArtiklov: List<Artikel> {
        /// <summary>
        /// Category names in column order. Index i names the price at Cene[i] of every article,
        /// because both lists are filled from columns 7 to 19.
        /// </summary>
        private List<string> categories;

        public CenikArtiklov() {
            categories = new List<string>();

            ReadPriceList();
        }

        /// <summary>
        /// Builds the list on the first call and returns the cached one afterwards. Changes to the
        /// file are not seen until Global.CenikArtiklov is set back to null.
        /// </summary>
        public static CenikArtiklov Create() {
            if (Global.CenikArtiklov == null)
                Global.CenikArtiklov = new CenikArtiklov();

            return Global.CenikArtiklov;
        }

        private void ReadPriceList() {
            try {
                string filePath = Path.Combine(Global.Params.FrxPath, "CenikArtiklov.xlsx");

                // A missing file leaves the list empty with no message, so every lookup then
                // returns 0.
                if (!File.Exists(filePath))
                    return;

                using (var progres = new FormProgress()) {
                    var worksheets = Excel.Workbook.Worksheets(filePath);
                    if (worksheets == null)
                        return;

                    var worksheet = worksheets.ElementAt(0);

                    int i = 0;
                    progres.Init(worksheet.Rows.Count());
                    progres.Show(false, true);

                    foreach (var row in worksheet.Rows) {
                        // Skips rows whose first cell is null or empty, so the null tests of Cells[0]
                        // below cannot change the outcome.
                        if (row == null || row.Cells == null || row.Cells[0] == null || string.IsNullOrEmpty(row.Cells[0].Text))
                            continue;

                        if (row.Cells[0] != null && row.Cells[0].Text.StartsWith("x"))
                            SetCategories(row);
                        else {
                            Artikel art = new Artikel();
                            if (row.Cells[0] != null)
                                art.xSir = MtConvert.StrToBool(row.Cells[0].Text);
                            if (row.Cells[1] != null)
                                art.xGlob = MtConvert.StrToBool(row.Cells[1].Text);
                            if (row.Cells[2] != null)
                                art.xVis = MtConvert.StrToBool(row.Cells[2].Text);
                            if (row.Cells[3] != null)
                                art.SifraArtikla = row.Cells[3].Text;
                            if (row.Cells[4] != null)
                                art.Sirina = MtConvert.StrToFloat(row.Cells[4].Text);
                            if (row.Cells[5] != null)
                                art.Globina = MtConvert.StrToFloat(row.Cells[5].Text);
                            if (row.Cells[6] != null)
                                art.Visina = MtConvert.StrToFloat(row.Cells[6].Text);

                            // Always adds 13 prices, one for each of columns 7 to 19, with a null
                            // cell giving 0, so Cene stays aligned with categories.
                            for (int idx = 7; idx <= 19; ++idx) {
                                if (row.Cells[idx] != null)
                                    art.Cene.Add(MtConvert.StrToFloat(row.Cells[idx].Text).Round(2));
                                else
                                    art.Cene.Add(0);
                            }

                            Add(art);

                            progres.Increment();

                            ++i;
                        }
                    }
                }
            } catch (SystemException ex) {
                // Rows read before an error stay in the list, so a failure partway through leaves
                // a partial price list.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void SetCategories(Excel.Row row) {
            // Appends 13 names rather than replacing the list, and a null cell gives an empty
            // name.
            for (int i = 7; i <= 19; ++i) {
                if (row.Cells[i] != null)
                    categories.Add(row.Cells[i].Text);
                else
                    categories.Add("");
            }
        }

        public double GetArtikelCena(string sifraArtikla, string kategorija, double sir, double glob, double vis) {
            double cena = 0;
            // Find returns the first row in sheet order whose code matches and whose every
            // dimension is at least the requested one. For example, with rows for one code at
            // widths 600 and 900, a request for 700 picks the 900 row.
            var artikel = Find(x => x.SifraArtikla == sifraArtikla &&
                                    x.Sirina >= sir && x.Globina >= glob && x.Visina >= vis);

            if (artikel != null) {
                cena = artikel.Cene[GetCategoryIdx(kategorija)];

                // Each flagged dimension scales the price by its value over 1000. Price 50 with
                // xSir set and width 800 gives 40; if xGlob is also set and depth is 500, the
                // result is 20.
                if (artikel.xSir) cena *= sir / 1000;
                if (artikel.xGlob) cena *= glob / 1000;
                if (artikel.xVis) cena *= vis / 1000;
            }

            return cena;
        }

        private int GetCategoryIdx(string kategorija) {
            int idx = categories.IndexOf(kategorija);
            // An unknown category, or a sheet with no category row, falls back to the first price
            // column.
            if (idx == -1) idx = 0;
            return idx;
        }
    }

    public class Artikel {
        public bool xSir { get; set; }
        public bool xGlob { get; set; }
        public bool xVis { get; set; }
        public string SifraArtikla { get; set; }
        public double Sirina { get; set; }
        public double Globina { get; set; }
        public double Visina { get; set; }
        public List<double> Cene { get; set; }

        public Artikel() {
            Cene = new List<double>();
        }
    }
}
