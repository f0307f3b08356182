/*
 * Builds a multi-line text description for one row of a DataRowView and stores it as UTF-8 bytes
 * in that row's _DESC column. Generate picks the column prefix MDN or MZN and the language, then
 * turns each coded column into display text through ObdevanDataHelper.GetData. GetText adjusts
 * some of those texts and supplies the leading label, and Generate joins the pieces into lines.
 * The row view and language sit in static fields that Generate assigns first and GetText reads, so
 * GetText only gives correct results after those assignments. One connection, opened here, serves
 * every lookup.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System.Data;

namespace Obdevan
{
    public static class ObdevanDnSloDeuDesc
    {
        /// <summary>
        /// Hold the current call's inputs so GetText can read them without parameters; they keep
        /// their values after Generate returns.
        /// </summary>
        private static DataRowView _currentObdevan;
        private static DataRowView _currentOrders;
        private static ObdevanLanguage _lang;

        /// <summary>
        /// slo reads MSF_DESC and Slovenian literals, and deu reads MSF_DESC_DEU and German
        /// literals. GetText treats any value other than slo as deu.
        /// </summary>
        public enum ObdevanLanguage
        {
            slo,
            deu
        }

        public static void Generate(DataRowView currentObdevan, DataRowView currentOrders, ObdevanLanguage lang, ObdevanOrders.ObdevanTypes obdevanType)
        {
            try
            {
                _currentObdevan = currentObdevan;
                _currentOrders = currentOrders;
                _lang = lang;
                string row1 = string.Empty;
                string row2 = string.Empty;
                string row3 = string.Empty;
                string row4 = string.Empty;
                string row5 = string.Empty;
                string row6 = string.Empty;

                string row = string.Empty;

                using (FbConnection cf = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    cf.Open();

                    // Stays 0, so each type code reaches GetData unchanged and the row's _PODBOJ
                    // shifts it there: _LES with _PODBOJ "1" queries MSF_TYPE 102.
                    int podboj = 0;
                    string fieldName = "MSF_DESC";
                    if (_lang == ObdevanLanguage.deu)
                        fieldName = "MSF_DESC_DEU";

                    // MZN rows use columns prefixed MZN_, all others use MDN_.
                    string pFieldName = "MDN";
                    if (obdevanType == ObdevanOrders.ObdevanTypes.MZN)
                        pFieldName = "MZN";


                    // Each lookup passes the row's code as MSF_KEY. A code with no matching row
                    // yields an empty string, which leaves an empty slot between spaces in the
                    // joined line.
                    string les = ObdevanDataHelper.GetData(2 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_LES"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    // This _KOLEKCIJA lookup and the _NORMA lookup below always read MSF_DESC,
                    // even when the language is deu.
                    string kol = ObdevanDataHelper.GetData(1 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_KOLEKCIJA"].ToString()), "MSF_DESC", _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tip = ObdevanDataHelper.GetData(3 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_TIP"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);

                    string mod = ObdevanDataHelper.GetData(9 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_MODEL"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string kri = ObdevanDataHelper.GetData(23 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_KRIZI"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);

                    string odp = ObdevanDataHelper.GetData(4 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_ODPIRANJE"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string norm = ObdevanDataHelper.GetData(5 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_NORMA"].ToString()), "MSF_DESC", _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string krtaceno = ObdevanDataHelper.GetData(10 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_KRTACENO"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string luzenje = ObdevanDataHelper.GetData(11 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_LUZENJE"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string povrsinska = ObdevanDataHelper.GetData(12 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_POVRSINSKA"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);

                    string tipVarnosti = ObdevanDataHelper.GetData(13 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_LETVE"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipRezkanja = ObdevanDataHelper.GetData(14 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_REZKANJE"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipZunajProfila = ObdevanDataHelper.GetData(15 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_ZUNPROF"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipKljucavnice = ObdevanDataHelper.GetData(16 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_KLJUCAV"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);

                    string tipNasadil = ObdevanDataHelper.GetData(18 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_NASADILA"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipSteklo = ObdevanDataHelper.GetData(20 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_STEKLO"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipSamozapiralo = ObdevanDataHelper.GetData(21 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_SAMOZAP"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);
                    string tipTalnogazapiralo = ObdevanDataHelper.GetData(22 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_TALNOZAP"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);


                    // _ST_NAROC, _KOMISION and _OPOMBA2 are used as stored, while _OPOMBA1 is a
                    // code translated through GetData like the others.
                    string stmodel = _currentObdevan[pFieldName + "_ST_NAROC"].ToString();
                    string komision = _currentObdevan[pFieldName + "_KOMISION"].ToString();
                    string opomba = ObdevanDataHelper.GetData(25 + podboj, MtConvert.StrToInt(_currentObdevan[pFieldName + "_OPOMBA1"].ToString()), fieldName, _currentObdevan[pFieldName + "_PODBOJ"].ToString(), cf);

                    string opomba2 = _currentObdevan[pFieldName + "_OPOMBA2"].ToString();

                    // Must run before row3 and row4 are built, because GetText rewrites five
                    // lookup texts by reference; in slo, for example, a tipSamozapiralo of "NE"
                    // becomes empty.
                    string vkTb = GetText(ref tipKljucavnice, ref tipNasadil, ref tipSteklo, ref tipSamozapiralo, ref tipTalnogazapiralo, pFieldName);
                    row1 = vkTb + " " + les + " " + kol + " " + tip + " " + mod + " " + kri;
                    // With _PODBOJ "0", the size line shows width and height reduced by _SIR_K and
                    // _VIS_K, so _SIR 800 with _SIR_K 20 prints 780. Other values print
                    // _SIR/_VIS/_DEB as stored.
                    if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "0")
                        row2 = (MtConvert.StrToFloatCC(_currentObdevan[pFieldName + "_SIR"].ToString()) - MtConvert.StrToFloatCC(_currentObdevan[pFieldName + "_SIR_K"].ToString())).ToString() + "/" + (MtConvert.StrToFloatCC(_currentObdevan[pFieldName + "_VIS"].ToString()) - MtConvert.StrToFloatCC(_currentObdevan[pFieldName + "_VIS_K"].ToString())).ToString() + " " + odp + " " + norm + " " + povrsinska + " " + krtaceno + " " + luzenje;
                    else
                        row2 = _currentObdevan[pFieldName + "_SIR"].ToString() + "/" + _currentObdevan[pFieldName + "_VIS"].ToString() + "/" + _currentObdevan[pFieldName + "_DEB"].ToString() + " " + odp + " " + norm + " " + povrsinska + " " + krtaceno + " " + luzenje;
                    row3 = tipVarnosti + " " + tipRezkanja + " " + tipZunajProfila + " " + tipSteklo;
                    row4 = tipKljucavnice + " " + tipNasadil + " " + tipSamozapiralo + " " + tipTalnogazapiralo;

                    // When either note is present, row5 holds the notes and the order number and
                    // commission move to a sixth line; with neither note, they take row5. If only
                    // _OPOMBA2 is set, row5 begins with a line break.
                    if (opomba != "")
                        row5 = opomba;
                    if (opomba2 != "")
                        row5 = row5 + "\r\n" + opomba2;

                    if (row5 == "")
                        row5 = stmodel + ", " + komision;
                    else
                        row6 = stmodel + ", " + komision;

                    row = row1 + "\r\n" + row2 + "\r\n" + row3 + "\r\n" + row4 + "\r\n" + row5;
                    if (row6 != "")
                        row = row + "\r\n" + row6;

                    // _PODBOJ "2" discards the text built above and writes a four-line form with
                    // an area. Width and height come from tip through StringExtension.Parse at
                    // indexes 0 and 1 around 'x', and their product is divided by 1,000,000. For
                    // tip 2000x600 and _KOL 5 that gives 1.2 per piece and 6 in total, before
                    // FormatUni with 2 formats them.
                    if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "2")
                    {
                        double width = MtConvert.StrToFloatCC(VelraLin.StringExtension.Parse(tip, 'x', 0));
                        double height = MtConvert.StrToFloatCC(VelraLin.StringExtension.Parse(tip, 'x', 1));
                        string m2 = MtConvert.FormatUni(width * height / 1000000, 2);
                        double kol1 = MtConvert.StrToFloatCC(_currentObdevan[pFieldName + "_KOL"].ToString());
                        string m2all = MtConvert.FormatUni(width * height / 1000000 * kol1, 2);
                        row = vkTb + " " + les + " " + tip + "\r\n";
                        row = row + kol1.ToString() + " x " + m2 + " M2 = " + m2all + " M2\r\n";
                        row = row + povrsinska + " " + krtaceno + " " + luzenje + "\r\n";
                        row = row + stmodel + ", " + komision;

                    }
                    cf.Dispose();

                    // Written only after every lookup has succeeded, as a byte array rather than a
                    // string, into the row view passed in.
                    currentObdevan[pFieldName + "_DESC"] = System.Text.Encoding.UTF8.GetBytes(row);
                }
            }
            catch (SystemException e)
            {
                // Only SystemException is caught. It is shown to the user and not rethrown, so the
                // caller cannot tell that _DESC was left unwritten.
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }
        /// <summary>
        /// Returns the leading label from _PODBOJ: "2" and "1" get their own labels, and every
        /// other value, "0" included, gets "VK" or "TB". It also rewrites the five texts in place
        /// when they equal the language's exact, case-sensitive marker: samozap and talnozap become
        /// empty, while steklo, kljucav and nasadila get fixed phrases.
        /// </summary>
        private static string GetText(ref string kljucav, ref string nasadila, ref string steklo, ref string samozap, ref string talnozap, string pFieldName)
        {
            string vkTb;
            if (_lang == ObdevanLanguage.slo)
            {
                if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "2")
                    vkTb = "Zidne obloge";
                else if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "1")
                    vkTb = "Podboj";
                else
                    vkTb = "VK";

                // The Slovenian branch matches "NE" for samozap, talnozap and steklo but "BREZ"
                // for kljucav and nasadila, while the German branch matches "OHNE" for all five.
                if (samozap == "NE")
                    samozap = "";
                if (talnozap == "NE")
                    talnozap = "";
                if (steklo == "NE")
                    steklo = "brez stekla";
                if (kljucav == "BREZ")
                    kljucav = "brez ključavnice";
                if (nasadila == "BREZ")
                    nasadila = "brez nasadil";
            }
            else
            {
                if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "2")
                    vkTb = "WV";
                else if (_currentObdevan[pFieldName + "_PODBOJ"].ToString() == "1")
                    vkTb = "Zarge";
                else
                    vkTb = "TB";

                if (samozap == "OHNE")
                    samozap = "";
                if (talnozap == "OHNE")
                    talnozap = "";
                if (steklo == "OHNE")
                    steklo = "ohne Glass";
                if (kljucav == "OHNE")
                    kljucav = "ohne Schloss";
                if (nasadila == "OHNE")
                    nasadila = "ohne Bänder";
            }
            return vkTb;
        }


    }
}
