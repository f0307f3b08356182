/*
 * Computes a generated time and a generated price for one MDN or MZN order row and writes them
 * back into that row's TIME and PRICE_GEN columns. Calculate builds one UNION ALL query per
 * measure, looking up each code field of the row in MELUSIFRANT under a type number derived from
 * PODBOJ. It sums the returned values and records each part by position in the public dicTime and
 * dicPrice dictionaries. The price then gets a part based on the row's DEB value from
 * GetPriceFromDebGlob, and a SIR/VIS size surcharge from GetPriceFromSirVis, which reads MELUCENE
 * through GetPriceFromObdevanCene. The helpers read the row from the static _currentObdevan field,
 * so they depend on Calculate having stored it first.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace Obdevan
{
    /// <summary>
    /// Has no instance state: results go either into the row passed in or into the static fields
    /// below, so every caller shares the same dictionaries and current row.
    /// </summary>
    public static class CalculateGenerateTimeAndPrice
    {
        #region PUBLIC DICTIONARY - USED IN WORKORDERS
        /// <summary>
        /// Filled by Calculate with one time value per MELUSIFRANT lookup. Keys are grid column
        /// names for MDN rows and MZN_ field names for MZN rows. It is cleared at the start of
        /// every call, so it holds only the last row calculated, and being public it can be read or
        /// replaced from outside.
        /// </summary>
        public static Dictionary<string, double> dicTime = new Dictionary<string, double>();
        /// <summary>
        /// Uses the same keys as dicTime for the price rows, plus two entries added by the helpers,
        /// "Cena deb/glob" and "Dodatek". Both are absent, not zero, when a helper returns early
        /// for PODBOJ "2".
        /// </summary>
        public static Dictionary<string, double> dicPrice = new Dictionary<string, double>();
        #endregion
        
        /// <summary>
        /// Stored by Calculate and read by AddKeyParameters and the price helpers instead of being
        /// passed to them, so those helpers must only run after Calculate has set it for the
        /// current row.
        /// </summary>
        private static DataRowView _currentObdevan;
        private static DataRowView _currentOrders;

        /// <summary>
        /// Calculation the obdevan generated time and obdevan generated price
        /// </summary>
        /// <param name="currentObdevan">the current obdevan</param>
        /// <param name="currentOrders">the currentorder</param>
        /// <param name="obdevanType">obdevan type</param>
        /// <param name="customerCenaSif">the customer price category sif</param>
        public static void Calculate(DataRowView currentObdevan, DataRowView currentOrders, ObdevanOrders.ObdevanTypes obdevanType, int customerCenaSif = 1)
        {
            // Any SystemException raised below is shown through MessageBoxes.ShowErrorException
            // and not rethrown, so the caller gets no signal that the calculation stopped part
            // way.
            try
            {
                _currentObdevan = currentObdevan;
                _currentOrders = currentOrders;

                // The prefix picks the column family, and every type other than MDN is treated as
                // MZN. For example, "LES" reads MDN_LES for an MDN row and MZN_LES otherwise.
                string preffix = string.Empty;
                if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                {
                    preffix = "MDN_";
                }
                else
                {
                    preffix = "MZN_";
                }
                // Clearing happens before the early returns below, so a row without its keys
                // leaves both dictionaries empty and TIME and PRICE_GEN unchanged.
                if (dicTime != null) dicTime.Clear();
                if (dicPrice != null) dicPrice.Clear();

                if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                {
                    // Ni vpisanih nalogov, ki jih generiramo
                    if (string.IsNullOrEmpty(_currentObdevan[preffix + "OR_KEY"].ToString())) return;
                    // MDN rows are found by OR_KEY, POS_KEY and PODBOJ together, matching the
                    // WHERE clause used by both queries. Only the first two are required to be
                    // non-empty here.
                    if (string.IsNullOrEmpty(_currentObdevan[preffix + "POS_KEY"].ToString())) return;
                }
                else
                {
                    // MZN rows are found by MZN_IDX alone, so this is the only key that must be
                    // present.
                    if (string.IsNullOrEmpty(_currentObdevan["MZN_IDX"].ToString())) return;
                }
                
                // Parsed once and handed to both price helpers; it ends up as the MSF_KEY looked
                // up in GetMsfCenaSestavaLes.
                int les = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "LES"].ToString());
                   
    
                // One connection serves both queries and every helper lookup; the helpers receive
                // it already open.
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    // Each MELUSIFRANT lookup below uses msf_type = PODBOJ * 100 plus a fixed
                    // offset per field. For PODBOJ 1 the kolekcija lookup uses type 101 and the
                    // profil lookup 124; for PODBOJ 0 they become 1 and 24.
                    int typeMsf = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "PODBOJ"].ToString()) * 100;
                    double time = 0;

                    connect.Open();
                    string sqlCmdTime = string.Empty;
                    string sqlTimePref = string.Empty;

                    // The FROM/WHERE tail is appended to every branch, so each branch yields one
                    // row per matching order row. If nothing matches, the whole query returns no
                    // rows, time stays 0 and no key is added.
                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                    {
                        sqlTimePref = @" from MELUDN m " +
                                  " where MDN_OR_KEY = @orKey" +
                                  " and MDN_POS_KEY = @posKey" +
                                  " and MDN_PODBOJ = @podboj";
                    }
                    else
                    {
                        sqlTimePref = @" from MELUZN m " +
                                  " where MZN_IDX = @idx";
                    }
                    

                    #region Calculate obdevan time
                    // Each branch is a correlated lookup: the inner select finds msf_time for the
                    // code stored in that field of the order row. COALESCE turns a missing entry
                    // or a NULL time into 0, so each field still yields a row and the row
                    // positions stay fixed.
                    sqlCmdTime = @" select COALESCE((select msf_time from MELUSIFRANT " +
                                       " where msf_type = " + (typeMsf + 1) + " and msf_key = m." + preffix + "kolekcija),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 24) + " and msf_key = m." + preffix + "profil),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 2) + " and msf_key = m." + preffix + "les),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 3) + " and msf_key = m." + preffix + "tip),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 4) + " and msf_key = m." + preffix + "odpiranje),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 5) + " and msf_key = m." + preffix + "norma),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 9) + " and msf_key = m." + preffix + "model),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 23) + " and msf_key = m." + preffix + "krizi),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 10) + " and msf_key = m." + preffix + "krtaceno),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 11) + " and msf_key = m." + preffix + "luzenje),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 12) + " and msf_key = m." + preffix + "povrsinska),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 13) + " and msf_key = m." + preffix + "letve),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 14) + " and msf_key = m." + preffix + "rezkanje),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 15) + " and msf_key = m." + preffix + "zunprof),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 16) + " and msf_key = m." + preffix + "kljucav),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 18) + " and msf_key = m." + preffix + "nasadila),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 20) + " and msf_key = m." + preffix + "steklo),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 21) + " and msf_key = m." + preffix + "samozap),0) " + sqlTimePref;
                    // Reads MSF_TIME_SESTAVA for the kolekcija code (the same type as the first
                    // branch), aliased to msf_time. In this query it is the 19th row, ahead of
                    // talnozap and opomba1.
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select MSF_TIME_SESTAVA as msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 1) + " and msf_key = m." + preffix + "kolekcija),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 22) + " and msf_key = m." + preffix + "talnozap),0) " + sqlTimePref;
                    sqlCmdTime += " UNION ALL " +
                                   " select COALESCE((select msf_time from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 25) + " and msf_key = m." + preffix + "opomba1),0) " + sqlTimePref;
                                            
                    // Row counter that maps each result row to its dictionary key by position. The
                    // loop therefore relies on rows arriving in the order the branches are
                    // written, and the cases below must stay in step with that order. A 22nd or
                    // later row would still add to time but would get no key.
                    int i = 1;
                    using (FbCommand FbCmd = new FbCommand(sqlCmdTime, connect)) 
                    {
                        // Parameters belong to the command, so the price command later needs its
                        // own call.
                        AddKeyParameters(FbCmd, obdevanType);
                        using (FbDataReader FbRead = FbCmd.ExecuteReader())
                            while (FbRead.Read())
                            {
                                // Every row counts toward the total whatever its position. For
                                // example, values of 1.5, 0 and 2.25 give 3.75.
                                time += FbRead[0].ToString().StrToFloatCC();
                                if (i == 1)
                                {
                                    // The value stored is the same one just added to time, so the
                                    // dictionary entries add up to the TIME written below.
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn7", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_KOLEKCIJA", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 2)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn57", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_PROFIL", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 3)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn8", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_LES", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 4)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn9", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_TIP", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 5)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn10", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_ODPIRANJE", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 6)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn11", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_NORMA", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 7)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn19", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_MODEL", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 8)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn44", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_KRIZI", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 9)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn20", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_KRTACENO", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 10)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn21", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_LUZENJE", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 11)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn22", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_POVRSINSKA", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 12)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn23", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_LETVE", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 13)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn24", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_REZKANJE", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 14)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn25", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_ZUNPROF", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 15)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn26", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_KLJUCAV", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 16)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn28", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_NASADILA", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 17)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn30", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_STEKLO", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 18)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn31", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_SAMOZAP", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 19)
                                {
                                    // The sestava time has no grid column, so it is stored under a
                                    // prefixed field-style key for both types.
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("MDN_MSF_TIME_SESTAVA", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_MSF_TIME_SESTAVA", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 20)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn32", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_TALNOZAP", FbRead[0].ToString().StrToFloatCC());
                                }
                                else if (i == 21)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicTime.Add("dataGridViewTextBoxColumn34", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicTime.Add("MZN_OPOMBA1", FbRead[0].ToString().StrToFloatCC());
                                }
                                i++;
                            }
                    }
                    #endregion

                    // Written through the parameter, which is the same row object as
                    // _currentObdevan. The price part below does not read this value.
                    currentObdevan[preffix + "TIME"] = time;

                    // Price columns are named msf_cena1, msf_cena2 and so on, so 0 is mapped to 1
                    // here before the names are built. Other values are used as given; for
                    // example, 3 selects msf_cena3 and MSF_CENA_SESTAVA3.
                    if (customerCenaSif == 0) customerCenaSif = 1;

                    #region Calculate obdevan price
                    double price = 0;

                    string sqlCmdPrice = string.Empty;
                    string sqlPricePref = string.Empty;
                    // Same WHERE tails as for time, so AddKeyParameters binds the same parameters
                    // again.
                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                    {
                        sqlPricePref = @" from MELUDN m " +
                                   " where MDN_OR_KEY = @orKey" +
                                   " and MDN_POS_KEY = @posKey" +
                                   " and MDN_PODBOJ = @podboj";
                    }
                    else{
                        sqlPricePref = @" from MELUZN m " +
                                   " where MZN_IDX = @idx";
                    }

                    sqlCmdPrice = string.Empty;
                    // The category number is spliced into the column name rather than bound as a
                    // parameter. Each branch returns that price for its field's code, or 0 when no
                    // entry is found.
                    sqlCmdPrice += " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                       " where msf_type = " + (typeMsf + 1) + " and msf_key = m." + preffix + "kolekcija),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 24) + " and msf_key = m." + preffix + "profil),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 2) + " and msf_key = m." + preffix + "les),0)" + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 3) + " and msf_key = m." + preffix + "tip),0)" + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 4) + " and msf_key = m." + preffix + "odpiranje),0)" + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 5) + " and msf_key = m." + preffix + "norma),0)" + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 9) + " and msf_key = m." + preffix + "model),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 23) + " and msf_key = m." + preffix + "krizi),0)  " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 10) + " and msf_key = m." + preffix + "krtaceno),0)  " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 11) + " and msf_key = m." + preffix + "luzenje),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 12) + " and msf_key = m." + preffix + "povrsinska),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 13) + " and msf_key = m." + preffix + "letve),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 14) + " and msf_key = m." + preffix + "rezkanje),0)  " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 15) + " and msf_key = m." + preffix + "zunprof),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 16) + " and msf_key = m." + preffix + "kljucav),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 18) + " and msf_key = m." + preffix + "nasadila),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 20) + " and msf_key = m." + preffix + "steklo),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 21) + " and msf_key = m." + preffix + "samozap),0) " + sqlPricePref;
                    // From here the order differs from the time query. Talnozap is the 19th row
                    // and the sestava price the 20th, and the price cases below follow this order,
                    // not the order of the time query.
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 22) + " and msf_key = m." + preffix + "talnozap),0)" + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select MSF_CENA_SESTAVA" + customerCenaSif + "  from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 1) + " and msf_key = m." + preffix + "kolekcija),0) " + sqlPricePref;
                    sqlCmdPrice += " UNION ALL " +
                                   " select COALESCE((select msf_cena" + customerCenaSif + " from MELUSIFRANT " +
                                        " where msf_type = " + (typeMsf + 25) + " and msf_key = m." + preffix + "opomba1),0) " + sqlPricePref;

                    // Reset so the price rows are numbered from 1 again.
                    i = 1;
                    using (FbCommand FbCmd = new FbCommand(sqlCmdPrice, connect))
                    {
                        AddKeyParameters(FbCmd, obdevanType);
                        using (FbDataReader FbRead = FbCmd.ExecuteReader())
                            while (FbRead.Read())
                            {
                                // Parsed once per row; the sestava case scales it and the other
                                // cases store it unchanged.
                                double cur_price = FbRead[0].ToString().StrToFloatCC();
                                // Multiplier for this row. It stays 1 for every row except the
                                // sestava row (i == 20).
                                var cur_timePrice = 1.0;
                                if (i == 1)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn7", cur_price);
                                    else
                                        dicPrice.Add("MZN_KOLEKCIJA", cur_price);
                                }
                                else if (i == 2)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn57", cur_price);
                                    else
                                        dicPrice.Add("MZN_PROFIL", cur_price);
                                }
                                else if (i == 3)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn8", cur_price);
                                    else
                                        dicPrice.Add("MZN_LES", cur_price);
                                }
                                else if (i == 4)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn9", cur_price);
                                    else
                                        dicPrice.Add("MZN_TIP", cur_price);
                                }
                                else if (i == 5)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn10", cur_price);
                                    else
                                        dicPrice.Add("MZN_ODPIRANJE", cur_price);
                                }
                                else if (i == 6)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn11", cur_price);
                                    else
                                        dicPrice.Add("MZN_NORMA", cur_price);
                                }
                                else if (i == 7)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn19", cur_price);
                                    else
                                        dicPrice.Add("MZN_MODEL", cur_price);
                                }
                                else if (i == 8)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn44", cur_price);
                                    else
                                        dicPrice.Add("MZN_KRIZI", cur_price);
                                }
                                else if (i == 9)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn20", cur_price);
                                    else
                                        dicPrice.Add("MZN_KRTACENO", cur_price);
                                }
                                else if (i == 10)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn21", cur_price);
                                    else
                                        dicPrice.Add("MZN_LUZENJE", cur_price);
                                }
                                else if (i == 11)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn22", cur_price);
                                    else
                                        dicPrice.Add("MZN_POVRSINSKA", cur_price);
                                }
                                else if (i == 12)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn23", cur_price);
                                    else
                                        dicPrice.Add("MZN_LETVE", cur_price);
                                }
                                else if (i == 13)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn24", cur_price);
                                    else
                                        dicPrice.Add("MZN_REZKANJE", cur_price);
                                }
                                else if (i == 14)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn25", cur_price);
                                    else
                                        dicPrice.Add("MZN_ZUNPROF", cur_price);
                                }
                                else if (i == 15)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn26", cur_price);
                                    else
                                        dicPrice.Add("MZN_KLJUCAV", cur_price);
                                }
                                else if (i == 16)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn28", cur_price);
                                    else
                                        dicPrice.Add("MZN_NASADILA", cur_price);
                                }
                                else if (i == 17)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn30", cur_price);
                                    else
                                        dicPrice.Add("MZN_STEKLO", cur_price);
                                }
                                else if (i == 18)
                                {
                                    
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn31", cur_price);
                                    else
                                        dicPrice.Add("MZN_SAMOZAP", cur_price);
                                }
                                else if (i == 19)
                                {
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn32", cur_price);
                                    else
                                        dicPrice.Add("MZN_TALNOZAP", cur_price);
                                }
                                else if (i == 20)
                                {
                                    // The sestava price is scaled by the row's own SESTAVA value.
                                    // For example, a MSF_CENA_SESTAVA1 of 12 with SESTAVA 2.5
                                    // gives 30, and that scaled amount is both stored and added to
                                    // the total.
                                    cur_timePrice = _currentObdevan[preffix + "SESTAVA"].ToString().StrToFloatCC();

                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("MDN_MSF_CENA_SESTAVA", cur_price * cur_timePrice);
                                    else
                                        dicPrice.Add("MZN_MSF_CENA_SESTAVA", cur_price * cur_timePrice);
                                }
                                else if (i == 21)
                                {
                                    // Re-parses the same column, so it stores the same value as
                                    // cur_price.
                                    if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
                                        dicPrice.Add("dataGridViewTextBoxColumn34", FbRead[0].ToString().StrToFloatCC());
                                    else
                                        dicPrice.Add("MZN_OPOMBA1", FbRead[0].ToString().StrToFloatCC());
                                }
                                // Adds each row's price times its multiplier, so only the sestava
                                // row is scaled.
                                price += cur_price * cur_timePrice;
                                i++;
                            }
                    }
                    #endregion
                
                    // The DEB part is added before the size surcharge, so the surcharge helper
                    // receives a running total that already includes it.
                    price += GetPriceFromDebGlob(connect, preffix, customerCenaSif, les);
                    // The size surcharge can return the price passed in (see
                    // GetPriceFromObdevanCene). In that case the total doubles. For example, 200
                    // becomes 400 for each dimension that hits that case.
                    price += GetPriceFromSirVis(connect, preffix, customerCenaSif, les, price);

                    // The total of the price rows, the DEB part and the size surcharge. The
                    // dicPrice entries break it down into those parts.
                    currentObdevan[preffix + "PRICE_GEN"] = price;

                    connect.Dispose();
                }
            }
            catch (SystemException ex)
            {
                // dicTime and dicPrice may be only partly filled at this point, and TIME may
                // already hold its new value.
                MessageBoxes.ShowErrorException(ex);
            } 
        }

        /// <summary>
        /// Binds the key parameters used in sqlTimePref/sqlPricePref. The parameter set must match
        /// the WHERE clause chosen for the same obdevan type.
        /// </summary>
        private static void AddKeyParameters(FbCommand fbCmd, ObdevanOrders.ObdevanTypes obdevanType)
        {
            // Called once per command. MDN binds three values for the three-column WHERE clause;
            // any other type binds only @idx.
            if (obdevanType == ObdevanOrders.ObdevanTypes.MDN)
            {
                // The order key is bound as text, while POS_KEY, PODBOJ and IDX are passed as the
                // row's raw values.
                fbCmd.Parameters.AddWithValue("@orKey", _currentObdevan["MDN_OR_KEY"].ToString());
                fbCmd.Parameters.AddWithValue("@posKey", _currentObdevan["MDN_POS_KEY"]);
                fbCmd.Parameters.AddWithValue("@podboj", _currentObdevan["MDN_PODBOJ"]);
            }
            else
            {
                fbCmd.Parameters.AddWithValue("@idx", _currentObdevan["MZN_IDX"]);
            }
        }

        /// <summary>
        /// Returns a surcharge for a width or height outside the standard list for the row's NORMA,
        /// and records it in dicPrice as "Dodatek". generiranaCena is the running total from
        /// Calculate and is only passed on to GetPriceFromObdevanCene.
        /// </summary>
        private static double GetPriceFromSirVis(FbConnection connect, string preffix, int customerCenaSif, int les, double generiranaCena)
        {
            // PODBOJ text "2" returns 0 before anything is added to dicPrice. The check compares
            // the raw text, not the parsed number.
            if (_currentObdevan[preffix + "PODBOJ"].ToString() == "2") return 0;

            double cena = 0;
            int podbojType = 0;
            int sir = 0;
            int vis = 0;
            int deb;

            podbojType = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "PODBOJ"].ToString());
            sir = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "SIR"].ToString());
            vis = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "VIS"].ToString());
            deb = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "DEB"].ToString());

            // A missing width or height (either one 0) gives no surcharge but still records a zero
            // "Dodatek".
            if (sir * vis == 0) {
                dicPrice.Add("Dodatek", 0);
                return 0;
            }

            // NORMA 1 selects the first pair of standard lists. Any other value, including 0 from
            // an empty field, selects the second pair.
            int norma = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "NORMA"].ToString());

            // Standard widths and the standard height when NORMA is 1. Only exact matches skip the
            // surcharge.
            int[] vals1 = new[] { 610, 735, 860, 985 };
            int[] valsv1 = new[] { 1985 };

            // Standard widths and the standard height for every other NORMA.
            int[] vals2 = new[] { 650, 700, 750, 800, 850, 900, 950 };
            int[] valsv2 = new[] { 2030 };

            int[] x;
            int[] y;

            if(norma == 1)
            {
                x = vals1;
                y = valsv1;
            }
            else
            {
                x = vals2;
                y = valsv2;
            }

            // Width and height are checked separately, so both can add a surcharge. For example,
            // with NORMA 1, SIR 700 and VIS 1985 only the width lookup runs, since 700 is not in
            // the list and 1985 is.
            if(!x.Any(item => item == sir))
            {
                // PODBOJ is cast to Type, whose numbers are what MELUCENE stores in MC_TYPE.
                cena += GetPriceFromObdevanCene((Type)podbojType, DimType.sirina, sir, connect, generiranaCena, customerCenaSif);
            }

            if (!y.Any(item => item == vis))
            {
                cena += GetPriceFromObdevanCene((Type)podbojType, DimType.visina, vis, connect, generiranaCena, customerCenaSif);
            }
            
            // Added once per call. Calculate clears dicPrice first, so the key cannot already be
            // present.
            dicPrice.Add("Dodatek", cena);
            return cena;
        }

        /// <summary>
        /// Returns a price part from the row's DEB value and records it in dicPrice under "Cena
        /// deb/glob". How the part is computed depends on the parsed PODBOJ.
        /// </summary>
        private static double GetPriceFromDebGlob(FbConnection connect, string preffix, int customerCenaSif, int les)
        {
            // As in GetPriceFromSirVis, PODBOJ text "2" returns 0 without a dictionary entry.
            if (_currentObdevan[preffix + "PODBOJ"].ToString() == "2") return 0;

            int podbojType = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "PODBOJ"].ToString());
            int deb = VelraLin.MtConvert.StrToInt(_currentObdevan[preffix + "DEB"].ToString());

            double cenaDebGlob = 0;

            // An empty or zero DEB gives no part, but the zero is still recorded.
            if (deb == 0)
            {
                dicPrice.Add("Cena deb/glob", 0);
                return 0;
            }

            if (podbojType == 0)
            {
                // For PODBOJ 0 the price looked up for this DEB is used as is.
                cenaDebGlob += ObdevanDataHelper.GetPrice(8, deb.ToString(), "MSF_CENA" + customerCenaSif, _currentObdevan[preffix + "PODBOJ"].ToString(), connect);
            }
            else if (podbojType == 1)
            {
                // For PODBOJ 1, GetNextPrice is asked instead when GetPrice returns -99.9. The
                // result is multiplied by the sestava factor for the row's LES and rounded to two
                // places; for example, 2.4 * 1.33 = 3.192 becomes 3.19.
                double line1 = ObdevanDataHelper.GetPrice(8, deb.ToString(), "MSF_CENA" + customerCenaSif, _currentObdevan[preffix + "PODBOJ"].ToString(), connect);
                if (line1 == -99.9) line1 = ObdevanDataHelper.GetNextPrice(8, deb.ToString(), "MSF_CENA" + customerCenaSif, _currentObdevan[preffix + "PODBOJ"].ToString(), connect);
                double line2 = GetMsfCenaSestavaLes(les, connect, customerCenaSif);
                cenaDebGlob += line1 * line2;
                cenaDebGlob = Math.Round(cenaDebGlob, 2);
            }
            // Reached for every PODBOJ other than "2" with a nonzero DEB; values other than 0 and
            // 1 record 0.
            dicPrice.Add("Cena deb/glob", cenaDebGlob);

            return cenaDebGlob;
        }
        /// <summary>
        /// Reads the sestava factor for a LES code from MELUSIFRANT type 102, in the column for the
        /// given category. This is the same type the les branch of Calculate uses when PODBOJ is 1
        /// (100 + 2).
        /// </summary>
        private static double GetMsfCenaSestavaLes(int les, FbConnection connect, int customerCenaSif)
        {
            double msfSestavaLes = 0;

            using (FbCommand FbCmd = new FbCommand(("SELECT MSF_CENA_SESTAVA" + customerCenaSif + " FROM MELUSIFRANT WHERE MSF_TYPE=102 AND MSF_KEY =" + les), connect))
                using (FbDataReader FbRead = FbCmd.ExecuteReader())
                        if (FbRead.Read())
                        {
                            // Only the first row is read.
                            msfSestavaLes = VelraLin.MtConvert.StrToFloatCC(FbRead[0].ToString());
                        }

            // A missing row or a zero factor becomes 1, so multiplying by it leaves line1
            // unchanged instead of making the part 0.
            if (msfSestavaLes == 0) msfSestavaLes = 1;

            return msfSestavaLes;
        }

        /// <summary>
        /// Numbers match MELUCENE.MC_TYPE. Because PODBOJ is cast into this enum, a PODBOJ outside
        /// 0 and 1 still passes its number through Convert.ToInt32 unchanged.
        /// </summary>
        enum Type
        {
            krila = 0,
            podobj = 1
        }

        /// <summary>
        /// Numbers match MELUCENE.MC_DIMTYPE: width lookups use 0 and height lookups use 1.
        /// </summary>
        enum DimType
        {
            sirina = 0,
            visina = 1
        }

        /// <summary>
        /// Finds the price for the smallest MC_VAL strictly greater than value, for the given type
        /// and dimension. For example, with MC_VAL rows 700 and 800, a value of 720 and a value of
        /// 700 both pick the 800 row. When no row matches, the result is 0.
        /// </summary>
        private static double GetPriceFromObdevanCene(Type type, DimType dimType, int value, FbConnection connect, double generiranaCena, int customerCenaSif)
        {
            double val = 0;
            // Results are ordered by MC_VAL ascending and only the first row is read, which gives
            // the nearest step above the value.
            using (FbCommand FbCmd = new FbCommand(("SELECT MC_PRICE" + customerCenaSif + " FROM MELUCENE WHERE MC_TYPE=" + Convert.ToInt32(type)+" AND MC_DIMTYPE=" + Convert.ToInt32(dimType) +" AND MC_VAL>" + value+ " ORDER BY MC_TYPE,MC_DIMTYPE,MC_VAL"), connect))
                using (FbDataReader FbRead = FbCmd.ExecuteReader())
                    if (FbRead.Read())
                        val = VelraLin.MtConvert.StrToFloatCC(FbRead[0].ToString());

            // A stored price of 9999 makes the method return generiranaCena instead of a fixed
            // amount; the comment in Calculate shows the effect on the total.
            if (val == 9999) return generiranaCena;
            return val;
        }
    }
}
