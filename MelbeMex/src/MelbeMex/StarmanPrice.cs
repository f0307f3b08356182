/*
 * Finds the supplier price-list row that belongs to a material's supplier link. ReadPrice first
 * checks that the supplier has a price list and links, then counts matching MATSUPP records. It
 * then either finds the row whose ŠIFRA equals msSuppNr in the supplier price lookup or opens that
 * lookup for the user to choose. The chosen grid row and data row are returned through the ref
 * parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    public class StarmanPrice
    {
        public void ReadPrice(DataRowView currentMatSupp, ref DataGridViewRow suppKeyRow, ref DataRow dataRow, ref string msSuppNr, ref string suppLinks)
        {
            // Both supplier reads use MS_SUPP_KEY of the given row. Without a price list an info
            // message is shown, and every ref parameter stays as passed.
            string PriceList = Data.ReadString("SUPPLIERS", "SUPP_PRICELIST", currentMatSupp["MS_SUPP_KEY"].ToString());
            if (String.IsNullOrEmpty(PriceList))
            {
                MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.PriceListNotSet", "Ni nastavljenega cenika"));
                return;
            }

            suppLinks = Data.ReadBlobText("SUPPLIERS", "SUPP_LINKS", currentMatSupp["MS_SUPP_KEY"].ToString());
            // Empty links, or a value equal to the text "System.Byte[]", end the method silently
            // with suppLinks set but no row chosen.
            if (String.IsNullOrEmpty(suppLinks) || suppLinks == "System.Byte[]") return;

            string matKey = currentMatSupp["MS_MAT_KEY"].ToString();
            #region Šifra dobavitelja
            FormLookup prices = new FormLookup(LookupTypes.LookupSupplierPrice);
            try
            {
                int InPriceList = 0;
                using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FirebirdSql.Data.FirebirdClient.FbCommand cmd =
                                            new FirebirdSql.Data.FirebirdClient.FbCommand
                                            (" SELECT count(*) as cou FROM MATSUPP " +
                                             " WHERE MS_MAT_KEY = " + matKey.Quoted() + " AND " +
                                             " MS_SUPP_KEY = " + currentMatSupp["MS_SUPP_KEY"].ToString().Quoted() + " AND " +
                                             " MS_SUPP_NR = " + currentMatSupp["MS_SUPP_NR"].ToString().Quoted(), conn))
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader readerChck = cmd.ExecuteReader())
                    {
                        if (readerChck.Read())
                        {
                            // The count shows whether this exact material, supplier and
                            // supplier-number combination is stored. A count of zero clears
                            // msSuppNr, which forces the lookup dialog below.
                            InPriceList = readerChck["cou"].ToString().StrToInt();
                        }
                    }
                    conn.Dispose();
                }

                prices.SuppKey = currentMatSupp["MS_SUPP_KEY"].ToString();
                if (InPriceList == 0)
                {
                    msSuppNr = String.Empty;
                }
                else
                {
                    msSuppNr = msSuppNr;
                }
                if (!String.IsNullOrEmpty(msSuppNr))
                {
                    prices.LoadSupplierPrice();
                    int i = 0;
                    // All grid rows are scanned without stopping, so with duplicate codes the last
                    // match wins. If nothing matches while the count was non-zero, no dialog opens
                    // and suppKeyRow and dataRow stay as passed.
                    foreach (DataGridViewRow row in prices.ucLookup1.dataGridView1.Rows)
                    {
                        if (Convert.ToString(row.Cells["ŠIFRA"].Value) == msSuppNr)
                        {
                            suppKeyRow = prices.ucLookup1.dataGridView1.Rows[i];
                            dataRow = ((DataRowView)(row.DataBoundItem)).Row;
                        }
                        i++;
                    }
                }
                if (InPriceList == 0 || String.IsNullOrEmpty(msSuppNr))
                {
                    // Cancel leaves the ref row parameters unchanged; the lookup form is disposed
                    // in finally on every path.
                    if (prices.ShowDialog() == DialogResult.OK)
                    {
                        dataRow = prices.DataRow;
                        suppKeyRow = prices.SuppKeyRow;
                    }
                    else { return; }
                }
            }
            finally
            {
                if (prices != null)
                {
                    prices.Dispose();
                }
            }
            #endregion
        }
    }
}
