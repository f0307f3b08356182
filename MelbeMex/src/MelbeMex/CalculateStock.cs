/*
 * Rebuilds the MATSTOCK row of one material for the configured calculation year by replaying that
 * year's document lines for it in date order. Calcuate takes the material key from the current
 * grid row and reads the minimum quantity kept on the old stock row. It then loads the year's
 * lines into a MaterialStockCard, deletes the old row, inserts a fresh row from the first line,
 * and updates quantity and price for each later receipt or issue line. Receipts add converted
 * quantity and may recompute the average price through UpdatePriceInMatStock. Issues subtract
 * quantity and write the current stock price back onto their own document line, all over one open
 * Firebird connection.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;


namespace MelbeMex
{

    public static class CalculateStock
    {
        public static bool Likvidirano { get; set; } = false;

        /// <summary>
        /// Does nothing when current is null, when its table is neither MATERIALDOCLINE nor
        /// MATSTOCK, or when the key column is empty; otherwise the whole recalculation runs on one
        /// connection that the using block closes at the end.
        /// </summary>
        public static void Calcuate(DataRowView current)
        {
            
            if (current != null)
            {
                string matKey = String.Empty;
                if (current.Row.Table.TableName == "MATERIALDOCLINE")
                {
                    matKey = current["MDL_MAT_KEY"].ToString();
                }
                else if (current.Row.Table.TableName == "MATSTOCK")
                {
                   matKey = current["MST_MAT_KEY"].ToString();
                }

                if (!String.IsNullOrEmpty(matKey))
                {
                    // The year is concatenated into the query text, so lines dated in any other
                    // year play no part in the rebuilt stock.
                    int year = Global.SettingsData.MatCommCalcYear;
                    using (var connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();

                        // Read before the delete below so the minimum quantity survives when the
                        // row is recreated; it is 0 when the material has no stock row yet.
                        double mstQty = GetMstQtyMinFromMatStock(matKey, connect);

                        // Material key, the two document statuses and the year sit in the inner
                        // join condition, while the document type filter is in WHERE; the LEFT
                        // JOINs still return lines that have no MATERIALS or MATSUPP match, with
                        // nulls in those columns. Ordering by date, then type, then key fixes the
                        // replay order, so lines on the same day are applied type by type.
                        string sql_str =
                                     " SELECT MATERIALDOCLINE.MDL_MD_ID as MDL_MD_ID, " +
                                     " MATERIALDOC.MD_SUPP as MD_SUPP, " +
                                     " MATERIALDOC.MD_COSTS as MD_COSTS, " +
                                     " MATERIALDOC.MD_DOFA_NR as MD_DOFA_NR, " +
                                     " MATERIALDOCLINE.MDL_ID as MDL_ID, " +
                                     " MATERIALDOCLINE.MDL_MAT_KEY as MDL_MAT_KEY, " +
                                     " MATERIALDOCLINE.MDL_QTY as MDL_QTY, " +
                                     " MATERIALDOCLINE.MDL_VALUE as MDL_VALUE, " +
                                     " MATERIALDOCLINE.MDL_MAT_SUPP_NR as MDL_MAT_SUPP_NR, " +
                                     " MATERIALDOC.MD_TYPE AS MD_TYPE, " +
                                     " MATERIALDOC.MD_STATUS as MD_STATUS, " +
                                     " MATERIALDOCLINE.MDL_PRICE_DISC as MDL_PRICE_DISC, " +
                                     " cast(MATERIALDOCLINE.MDL_QTY as numeric(10, 3)) * " +
                                     " cast(MATERIALDOCLINE.MDL_PRICE_DISC as numeric(18, 6)) AS TOTAL, " +
                                     " MATERIALS.MAT_O_UN AS MAT_O_UN, " +
                                     " MATSUPP.MS_O_UN as MS_O_UN, " +
                                     " MATSUPP.MS_FACT as MS_FACT " +
                                     " FROM MATERIALDOCLINE " +
                                     " INNER JOIN MATERIALDOC ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID) AND " +
                                     " MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY and " +
                                     " (MATERIALDOC.MD_STATUS = " + (int)SettingsData.MatDocStat.Potrjen_dokument + " OR " + " MATERIALDOC.MD_STATUS = " + (int)SettingsData.MatDocStat.Razknjizen_dokument + ")" +
                                     " AND EXTRACT(YEAR from MD_DATE) = " + year + 
                                     " LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY " +
                                     " LEFT JOIN MATSUPP ON MATSUPP.MS_MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY AND " +
                                     " MATSUPP.MS_SUPP_KEY = MATERIALDOC.MD_SUPP AND " +
                                     " MATSUPP.MS_SUPP_NR = MATERIALDOCLINE.MDL_MAT_SUPP_NR " +
                                     " WHERE MATERIALDOC.MD_TYPE IN " + "(" + (int)SettingsData.DocNumberTypes.Prevzemnica + "," + (int)SettingsData.DocNumberTypes.Premestitev + "," + (int)SettingsData.DocNumberTypes.Razknjizba + ")" +
                                     " ORDER BY MATERIALDOC.MD_DATE, MATERIALDOC.MD_TYPE, MATERIALDOC.MD_KEY ASC";

                        FbCommand command = new FbCommand(sql_str, connect);
                        command.Parameters.AddWithValue("@MAT_KEY", matKey);
                        FbDataReader data = command.ExecuteReader();
                        // The card is built from the open reader, which is closed right after
                        // because the same connection runs the deletes and updates that follow.
                        MaterialStockCard list = new MaterialStockCard(data);

                        data.Close();
                        
                        // The old row is removed when there are lines to rebuild from, or when its
                        // minimum quantity is 0; with no lines and a minimum of, say, 5, the row
                        // is kept untouched.
                        if (list.Count > 0 || mstQty == 0)
                        {
                            CollectionParametersSql pars_delete = new CollectionParametersSql();
                            pars_delete.Add(new ParametriSql("MST_MAT_KEY", matKey));
                            SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", pars_delete, connect);
                        }

                        // The first line of the year seeds a fresh stock row with its own quantity
                        // and price, or with zero when it is an issue, which is then applied like a
                        // later issue. Later lines only update that row. This depends on the delete
                        // above having removed any old row.
                        bool in_status = true;

                        // Premestitev lines reach neither branch below, so they affect the stock
                        // only when one of them is the first line and seeds the row.
                        foreach (MaterialStock current_ms in list)
                        {
                            if (in_status)
                            {
                                List<string> list_par = new List<string>();

                                list_par.Add("MST_MAT_KEY");
                                list_par.Add("MST_QTY");
                                list_par.Add("MST_PRICE");
                                list_par.Add("MST_QTY_MIN");

                                // Column names and parameter names come from the same list, so
                                // their order here must match the order of the pars.Add calls
                                // below.
                                string sql_insert_matstock = "INSERT INTO MATSTOCK ( " +
                                                             String.Join(",", list_par) + " )";

                                // Prefixing each name by replacing commas turns
                                // "MST_MAT_KEY,MST_QTY" into "@MST_MAT_KEY,@MST_QTY", giving one
                                // parameter per column.
                                string sql_insert_matstock_values =
                                                              " VALUES ( @" + String.Join(",", list_par).Replace(",", ",@") + " )";

                                // A first receipt or transfer seeds quantity and price straight
                                // from the line without the supplier factor used for later
                                // receipts, while a first issue seeds 0 and 0m and is then applied
                                // below.
                                CollectionParametersSql pars = new CollectionParametersSql();

                                //MST_MAT_KEY
                                pars.Add(new ParametriSql(list_par[0], current_ms.MatKey));
                                //MST_QTY
                                pars.Add(new ParametriSql(list_par[1], current_ms.Type == SettingsData.DocNumberTypes.Razknjizba ? 0 : current_ms.Qty));
                                //MST_PRICE
                                pars.Add(new ParametriSql(list_par[2], current_ms.Type == SettingsData.DocNumberTypes.Razknjizba ? 0m : current_ms.Price));
                                //MST_QTY_MIN
                                pars.Add(new ParametriSql(list_par[3], mstQty));

                                SqlFunc.ExecuteCmdSqlWithConnect(sql_insert_matstock + sql_insert_matstock_values, pars, connect);
                                in_status = false;
                                // When the first line is an issue it falls through, so the stock
                                // becomes minus its quantity and its line price is set from the
                                // just-seeded price of 0.
                                if (current_ms.Type != SettingsData.DocNumberTypes.Razknjizba)
                                    continue;
                            }
                            {
                                

                                if(current_ms.Type == SettingsData.DocNumberTypes.Prevzemnica) // Prevzemnica
                                {
                                    // A zero-quantity receipt is skipped entirely, leaving both
                                    // quantity and price unchanged.
                                    if (current_ms.Qty != 0) // ne sme biti nič !!!
                                    {
                                        double MDL_MS_OUn = 0;
                                        double MST_PRICE = 0;
                                        // Quantity and price come from the stock row kept current
                                        // by the earlier loop steps on this same connection.
                                        MaterialHelper.GetQtyPriceFromStock(current_ms.MatKey, ref MDL_MS_OUn, ref MST_PRICE, connect);

                                        // The factor converts the line quantity into stock units,
                                        // e.g. stock 10, line quantity 4 and factor 2.5 give a new
                                        // stock of 10 + 4 * 2.5 = 20.
                                        double MS_FACT_MDL_MDLfaktor = MaterialHelper.CompareUnit(current_ms.MatKey, current_ms.Supplier, current_ms.MatSuppNr, connect);

                                        CollectionParametersSql pars_MST_QTY = new CollectionParametersSql();
                                        pars_MST_QTY.Add(new ParametriSql("MST_QTY", Math.Round((MDL_MS_OUn + (current_ms.Qty * MS_FACT_MDL_MDLfaktor)), 3)));
                                        pars_MST_QTY.Add(new ParametriSql("MST_MAT_KEY", matKey));

                                        SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATSTOCK SET MST_QTY = @MST_QTY" +
                                                                     " WHERE MST_MAT_KEY = @MST_MAT_KEY", pars_MST_QTY, connect);

                                        // The stored quantity is rounded to 3 decimals, but the
                                        // unrounded sum is what the price calculation divides by.
                                        double currMST_QTY = MDL_MS_OUn + (current_ms.Qty * MS_FACT_MDL_MDLfaktor);
                                        // Ažuriraj ceno za skladiščno kartico
                                        if (current_ms.Status == (int)SettingsData.MatDocStat.Razknjizen_dokument && !String.IsNullOrEmpty(current_ms.Dofa_Nr)) // ob nov vnosu faktura = OK
                                        {
                                            // The average price is recomputed only for receipts
                                            // with the Razknjizen_dokument status and a non-empty
                                            // Dofa_Nr; other receipts raise the quantity but keep
                                            // the previous price.
                                            UpdatePriceInMatStock(matKey, current_ms.Qty, (double)current_ms.Value, MS_FACT_MDL_MDLfaktor, current_ms.Costs, MST_PRICE, MDL_MS_OUn, currMST_QTY, connect);
                                        }
                                    }
                                }
                                else if (current_ms.Type == SettingsData.DocNumberTypes.Razknjizba) // Izdajnica
                                {
                                    double MDL_MS_OUn = 0;
                                    double MST_PRICE = 0;
                                    MaterialHelper.GetQtyPriceFromStock(current_ms.MatKey, ref MDL_MS_OUn, ref MST_PRICE, connect);

                                    CollectionParametersSql pars_MST_QTY = new CollectionParametersSql();
                                    // The issue quantity is subtracted without any unit factor,
                                    // and the result may go below zero.
                                    pars_MST_QTY.Add(new ParametriSql("MST_QTY", Math.Round((MDL_MS_OUn - current_ms.Qty), 3)));
                                    pars_MST_QTY.Add(new ParametriSql("MST_MAT_KEY", matKey));


                                    SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATSTOCK SET MST_QTY = @MST_QTY" +
                                                                 " WHERE MST_MAT_KEY = @MST_MAT_KEY", pars_MST_QTY, connect);

                                    // ceno izračunat na 10 decimalk, ker se pri likvidaciji vračunino kot 10 decimalno število, ki je nižje od 123.123456
                                    MST_PRICE = Math.Round(MST_PRICE, 10);
                                    // Since lines are replayed in date order, each issue line gets
                                    // the average price reached by the receipts applied before it.
                                    CollectionParametersSql pars_MDL_PRICE = new CollectionParametersSql();
                                    pars_MDL_PRICE.Add(new ParametriSql("MDL_ID", current_ms.Id));
                                    pars_MDL_PRICE.Add(new ParametriSql("MDL_PRICE", MST_PRICE));

                                    SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALDOCLINE SET MDL_PRICE = @MDL_PRICE" +
                                                             " WHERE MDL_ID = @MDL_ID", pars_MDL_PRICE, connect);
                                }
                            }
                        }
                        command.Dispose();
                        command = null;
                        connect.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Izracun nove cene skladiščne kartice
        /// 
        /// Nova cena = (prejšnja zaloga * MST_PRICE + MDL_VALUE) / trenutna zaloga
        /// </summary>
        private static void UpdatePriceInMatStock(string mat,
                                                          double quantity,
                                                          double MDL_VALUE,
                                                          double factor,
                                                          double MD_COSTS,
                                                          double MST_PRICE,
                                                          double prevMST_QTY,
                                                          double currMST_QTY,
                                                          FbConnection connect)
        {
            
            // The new price is a weighted average: previous stock value plus the receipt's value,
            // divided by the stock after the receipt, e.g. (10 * 5 + 120) / 20 = 8.5.
            try
            {
                // Calcuate passes an already open connection, so this only opens it when a caller
                // hands over a closed one.
                if (connect.State == System.Data.ConnectionState.Closed)
                    connect.Open();
                
                double stevec = 0;
                stevec = prevMST_QTY * MST_PRICE;

                FbCommand command_matstock = new FbCommand("SELECT MST_QTY, MST_PRICE, MST_VALUE " +
                                                      " FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect);
                command_matstock.Parameters.AddWithValue("@MST_MAT_KEY", mat);
                FbDataReader data_matstock = command_matstock.ExecuteReader();

                if (data_matstock.Read())
                {
                    if (factor == 0)
                        factor = 1;
                }
                data_matstock.Close();

                CollectionParametersSql par4 = new CollectionParametersSql();

                double NOVA_CENA_MAT = 0;
                // With zero stock after the receipt the price is set to 0 rather than dividing by
                // zero.
                if (currMST_QTY != 0)
                    NOVA_CENA_MAT = ((stevec) + MDL_VALUE) / currMST_QTY;

                par4.Add(new ParametriSql("MST_PRICE", NOVA_CENA_MAT));
                par4.Add(new ParametriSql("MST_MAT_KEY", mat));

                SqlFunc.ExecuteCmdSqlWithConnect(
                    "UPDATE MATSTOCK" +
                    " SET MST_PRICE = @MST_PRICE" +
                    " WHERE MST_MAT_KEY = @MST_MAT_KEY", par4, connect);
            }
            catch (SystemException se)
            {
                // Errors are shown and swallowed, so Calcuate goes on with the next line and the
                // stock row keeps its previous price.
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Izracun koliincinskega stanja – min količine
        /// </summary>
        private static double GetMstQtyMinFromMatStock(string matKey, FbConnection connect)
        {
            // Returns 0 when the material has no stock row, which in Calcuate also lets that row
            // be deleted.
            double value = 0;

            if (connect.State == System.Data.ConnectionState.Closed)
                connect.Open();

            using (var sqlCommand = new FbCommand(" SELECT MST_QTY_MIN FROM MATSTOCK " +
                                 " WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
            {
                sqlCommand.Parameters.AddWithValue("@MST_MAT_KEY", matKey);

                using (var data = sqlCommand.ExecuteReader())
                {
                    if (data.Read())
                    {
                        // The value is read through its text form and converted by MtConvert.
                        value = MtConvert.StrToFloatCC(data["MST_QTY_MIN"].ToString());
                    }

                    data.Close();
                }

            }
            
            return value;
        }


    }


    /// <summary>
    /// Holds one line of the stock card that Calcuate replays; in the shown code Zaloga, Saldo and
    /// AvgPrice are read only by ToString.
    /// </summary>
    class MaterialStock
    {
        public int Id { get; set; }
        public SettingsData.DocNumberTypes Type { get; set; }
        public string MatKey { get; set; }
        public double Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Value { get; set; }
        public int Status { get; set; }
        public string Dofa_Nr { get; set; }
        public double Costs { get; set; }
        public string Supplier { get; set; }
        public string MatSuppNr { get; set; }
        public double Zaloga { get; set; }
        public decimal Saldo { get; set; }
        public decimal AvgPrice { get; set; }

        public MaterialStock()
        {
        }

        /// <summary>
        /// Builds one pipe-separated text line with id, type, key, quantity, price, stock, balance
        /// and average price, the money values with 4 decimals.
        /// </summary>
        public override string ToString()
        {
            string msg = Id.ToString() + " | ";
            msg += Type.ToString();

            // Razknjizba rows get a wider gap after the type name than other types.
            if (Type == SettingsData.DocNumberTypes.Razknjizba)
                msg += "     |  ";
            else
                msg += " |  ";

            msg += MatKey.ToString() + "  |  ";
            msg += VelraLin.MtConvert.FormatUni(Qty) + "  |  ";
            msg += VelraLin.MtConvert.FormatUni((double)Price, 4) + "  |  ";

            msg += VelraLin.MtConvert.FormatUni((double)Zaloga, 3) + "  |  ";
            msg += VelraLin.MtConvert.FormatUni((double)Saldo, 4) + "  |  ";
            msg += VelraLin.MtConvert.FormatUni((double)AvgPrice, 4) + "  |  ";


            return msg;
        }
    }
}
