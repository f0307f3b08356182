/*
 * Recomputes MDL_PRICE on material document lines as an average price. For each line taken, it
 * replays the same material's initial-state, acceptance and debiting lines dated up to the header
 * date, in date, type and key order. The replay stops at the first line of the header's document.
 * Quantity times MDL_PRICE_DISC is summed, with MD_TYPE 3 counted negative, and total divided by
 * quantity is written back. All queries and updates share one connection.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class CalculateAveragePrice
    {
        public static void Calculate(DataRowView currentHeader, bool all)
        {
            using (FormProgress Pr = new FormProgress())
            {
                try
                {
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();

                        FbCommand cmd = null;
                        FbCommand cmd2 = null;
                        FbDataReader rdr2 = null;

                        // In all mode, lines come from every debiting document; otherwise they
                        // come only from the document whose MD_ID the header holds.
                        if (all)
                        {
                            // vse razknjižbe
                            cmd = new FbCommand(" SELECT * FROM MATERIALDOCLINE " +
                                                " inner join MATERIALDOC on MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                                                " WHERE MD_TYPE = " + (int)MaterialCommerce.MdTypes.Debiting + 
                                                " ORDER BY MD_KEY, MDL_MAT_KEY " , conn);

                            // The count only sizes the progress window, and a single row is read
                            // from it.
                            cmd2 = new FbCommand(" SELECT count(*) as cou FROM MATERIALDOCLINE " +
                                                 " inner join MATERIALDOC on MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                                                 " WHERE MD_TYPE = " + (int)MaterialCommerce.MdTypes.Debiting , conn);
                            rdr2 = cmd2.ExecuteReader();
                        }
                        else
                        {
                            // v tekoči prejemnici in razknjižbi
                            cmd = new FbCommand(" SELECT * FROM MATERIALDOCLINE " +
                                                " WHERE MDL_MD_ID = @MD_ID" + 
                                                " ORDER BY MDL_MAT_KEY " , conn);
                            cmd.Parameters.AddWithValue("@MD_ID", currentHeader["MD_ID"]);

                            cmd2 = new FbCommand(" SELECT count(*) as cou FROM MATERIALDOCLINE " +
                                                 " WHERE MDL_MD_ID = @MD_ID", conn);
                            cmd2.Parameters.AddWithValue("@MD_ID", currentHeader["MD_ID"]);
                            rdr2 = cmd2.ExecuteReader();
                        }

                        FbDataReader rdr = cmd.ExecuteReader();

                        rdr2.Read();
                        Pr.Init(MtConvert.StrToInt(rdr2["cou"].ToString()));
                        Pr.Show(false, true);

                        while (rdr.Read())
                        {
                            if (all)
                            {
                                // In all mode, the header row is rewritten with each line's
                                // document date and, inside the loop below, its document id, so
                                // the date filter and the stop test use that line's own document;
                                // the caller's row is changed by this.
                                currentHeader["MD_DATE"] = rdr["MD_DATE"].ToString();
                            }

                            // zberi več vrstic dokumentov da bo le povprečna cena
                            FbCommand cmd2P = new FbCommand(
                                " SELECT MDL_PRICE_DISC, MDL_QTY, MD_TYPE, MDL_MD_ID " +
                                " FROM MATERIALDOC " +
                                " INNER JOIN MATERIALDOCLINE ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                                " WHERE MATERIALDOC.MD_TYPE IN (" + (int)MaterialCommerce.MdTypes.InitState + "," + (int)MaterialCommerce.MdTypes.Acceptance + "," + (int)MaterialCommerce.MdTypes.Debiting +") AND " +
                                " cast(MATERIALDOC.MD_DATE as date) <= '" + (Convert.ToDateTime(currentHeader["MD_DATE"])).ToString("dd.MM.yyyy") + "' AND " +
                                "MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY " +
                                " ORDER BY MD_DATE, MD_TYPE, MD_KEY",
                                conn);
                            cmd2P.Parameters.AddWithValue("@MAT_KEY", rdr["MDL_MAT_KEY"].ToString());

                            FbDataReader rdr2P = cmd2P.ExecuteReader();

                            double quantity = 0;
                            double totalPrice = 0;

                            double Kol = 0; 
                            while (rdr2P.Read())
                            {
                                if (all)
                                {
                                    currentHeader["MD_ID"] = rdr["MD_ID"].ToString();
                                }

                                // The replay stops at the first line of the current document, so
                                // only lines sorted ahead of it count toward the average.
                                if (MtConvert.StrToInt(rdr2P["MDL_MD_ID"].ToString()) == Convert.ToInt64(currentHeader["MD_ID"]))
                                {
                                    break;
                                }
                                // Type 3 lines reduce both sums: 10 at 4 and 10 at 6 give 20 and
                                // 100, and a further 5 at 5 gives 15 and 75, so the price stays 5.
                                if (MtConvert.StrToInt(rdr2P["MD_TYPE"].ToString()) == 3)
                                {
                                    Kol = -1 * MtConvert.StrToFloatCC(rdr2P["MDL_QTY"].ToString());
                                }
                                else
                                {
                                    Kol = MtConvert.StrToFloatCC(rdr2P["MDL_QTY"].ToString());
                                }

                                quantity += Kol;
                                // nabavna cena je brez DDV 
                                totalPrice += Kol * MtConvert.StrToFloatCC(rdr2P["MDL_PRICE_DISC"].ToString());
                            }
                            rdr2P.Close();

                            double price = 0;
                            // If either sum is zero, the price written is 0, so there is no
                            // division by zero.
                            if (totalPrice != 0 && quantity != 0)
                            {
                                price = totalPrice / quantity;
                            }

                            CollectionParametersSql par = new CollectionParametersSql();
                            par.Add(new ParametriSql("MDL_PRICE", price));
                            par.Add(new ParametriSql("MDL_ID", Convert.ToInt32(rdr["MDL_ID"])));

                            // The update runs on the same connection while the outer reader is
                            // still open.
                            SqlFunc.ExecuteCmdSqlWithConnect(

                                    " UPDATE MATERIALDOCLINE SET " +
                                    "  MDL_PRICE = @MDL_PRICE " +
                                    " WHERE MDL_ID = @MDL_ID",

                                    par,
                                    conn);
                            
                            Pr.Increment();
                        }
                        rdr2.Close();
                        rdr.Close();
                        // Shown only once every line has been processed.
                        MessageBoxes.ShowInfo("Cene so na novo preračunane!");
                    }
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }
    }
}
