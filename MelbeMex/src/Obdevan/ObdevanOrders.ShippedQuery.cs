/*
 * Builds the SQL text that sums shipped quantities over a shipping date range for one of two item
 * kinds. The sums are grouped per order, customer, size and catalog attributes. MELUDN rows are
 * joined to their MELUODPREMA2 shipment rows and to ORDERS, and each attribute key is replaced by
 * its MELUSIFRANT description.
 */
using MelbeMex;
using VelraLin;
namespace Obdevan
{
    public partial class ObdevanOrders
    {

        /// <summary>
        /// Its values 0 and 1 match the two cases GetSelect tells apart.
        /// </summary>
        public enum ObdevanTypes
        {
            MZN = 0,
            MDN = 1
        }

        private string GetSelect(int msfType, string dateFrom, string dateTo)
        {
          
            // msfType 0 selects rows with MDN_PODBOJ = 0 and looks descriptions up under codes 1,
            // 2, 3, 9 and 13. Any other value selects MDN_PODBOJ = 1 and uses the same codes plus
            // 100. Width and height are net of the _K amounts, so MDN_SIR 900 with MDN_SIR_K 20
            // gives 880. Left joins keep a row even when a key has no catalog entry, leaving that
            // description null. Both dates are quoted with Quoted(), and both bounds are
            // inclusive.
            if (msfType == 0)
                return " select  g.MDN_OR_KEY as MDN_OR_KEY, (g.MDN_SIR - g.MDN_SIR_K) as MDN_SIR, (g.MDN_VIS - g.MDN_VIS_K) as MDN_VIS, " +
                       " g.MDN_DEB as MDN_DEB, g.MDN_PODBOJ as MDN_TYPE, ms1.MSF_DESC as MDN_KOLEKCIJA, ms2.MSF_DESC as MDN_LES, " +
                       " ms3.MSF_DESC as MDN_TIP, ms4.MSF_DESC as MDN_MODEL, ms5.MSF_DESC as MDN_LETVE, o.OR_CUST, SUM(g.MDN_KOL) as MDN_KOL  from MELUDN g" +
                       " join MELUODPREMA2 odprema on mdn_pos_key = mod_pos_key and mdn_or_key = mod_or_key and MDN_PODBOJ = MOD_PODBOJ" +
                       " join ORDERS o on o.OR_KEY = g.MDN_OR_KEY " + " left join MELUSIFRANT ms1 on ms1.MSF_KEY = g.MDN_KOLEKCIJA and ms1.MSF_TYPE = 1  left join MELUSIFRANT ms2 on ms2.MSF_KEY = g.MDN_LES and ms2.MSF_TYPE = 2 " +
                       " left join MELUSIFRANT ms3 on ms3.MSF_KEY = g.MDN_TIP and ms3.MSF_TYPE = 3 " +
                       " left join MELUSIFRANT ms4 on ms4.MSF_KEY = g.MDN_MODEL and ms4.MSF_TYPE = 9  left join MELUSIFRANT ms5 on ms5.MSF_KEY = g.MDN_LETVE and ms5.MSF_TYPE = 13 where MDN_PODBOJ = 0" +
                       " and MOD_DATE_ODPREMA_P >= " + dateFrom.Quoted() + " and MOD_DATE_ODPREMA_P <= " + dateTo.Quoted() + 
                       " group by MDN_TYPE, MDN_OR_KEY, OR_CUST, MDN_LES, MDN_KOLEKCIJA, MDN_SIR, MDN_VIS, MDN_SIR_K, MDN_VIS_K, MDN_DEB, MDN_TIP, MDN_MODEL, MDN_LETVE";
            else
                return " select  g.MDN_OR_KEY as MDN_OR_KEY, (g.MDN_SIR - g.MDN_SIR_K) as MDN_SIR, (g.MDN_VIS - g.MDN_VIS_K) as MDN_VIS, " +
                       " g.MDN_DEB as MDN_DEB, g.MDN_PODBOJ as MDN_TYPE, ms1.MSF_DESC as MDN_KOLEKCIJA, ms2.MSF_DESC as MDN_LES, " +
                       " ms3.MSF_DESC as MDN_TIP, ms4.MSF_DESC as MDN_MODEL, ms5.MSF_DESC as MDN_LETVE, o.OR_CUST, SUM(g.MDN_KOL) as MDN_KOL  from MELUDN g" +
                       " join MELUODPREMA2 odprema on mdn_pos_key = mod_pos_key and mdn_or_key = mod_or_key and MDN_PODBOJ = MOD_PODBOJ" +
                       " join ORDERS o on o.OR_KEY = g.MDN_OR_KEY " + " left join MELUSIFRANT ms1 on ms1.MSF_KEY = g.MDN_KOLEKCIJA and ms1.MSF_TYPE = 101  left join MELUSIFRANT ms2 on ms2.MSF_KEY = g.MDN_LES and ms2.MSF_TYPE =  102 " +
                       " left join MELUSIFRANT ms3 on ms3.MSF_KEY = g.MDN_TIP and ms3.MSF_TYPE = 103 " +
                       " left join MELUSIFRANT ms4 on ms4.MSF_KEY = g.MDN_MODEL and ms4.MSF_TYPE = 109  left join MELUSIFRANT ms5 on ms5.MSF_KEY = g.MDN_LETVE and ms5.MSF_TYPE = 113 where MDN_PODBOJ = 1" +
                       " and MOD_DATE_ODPREMA_P >= " + dateFrom.Quoted() + " and MOD_DATE_ODPREMA_P <= " + dateTo.Quoted() + 
                       " group by MDN_TYPE, MDN_OR_KEY, OR_CUST, MDN_LES, MDN_KOLEKCIJA, MDN_SIR, MDN_VIS, MDN_SIR_K, MDN_VIS_K, MDN_DEB, MDN_TIP, MDN_LETVE, MDN_MODEL";
        }
    }
}
