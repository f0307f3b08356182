/*
 * Lists the debiting documents for one material and work order and lets the user pick one. The
 * material key is stored in mdl_mat_key at construction. The query runs on load. Accept reads
 * MD_KEY from the current grid row into mdKey.
 */
namespace MelbeMex
{
    /// <summary>
    /// The debitings of a material for a work order; OK returns the chosen debiting's key
    /// (mdKey) and the material (mdl_mat_key).
    /// </summary>
    public class FormShowDebiting : QueryGridForm
    {
        /// <summary>
        /// Set only by a successful Accept; it stays null otherwise.
        /// </summary>
        public string mdKey;
        public string mdl_mat_key;

        public FormShowDebiting(string matKey, string orderNr)
            : base("FormShowDebiting", "Razknjižbe")
        {
            mdl_mat_key = matKey;
            // Filtered by the debiting document type, the material key and the order number, and
            // ordered by document date.
            Load += (sender, e) => ShowQuery(
                "SELECT MATERIALDOC.MD_KEY, MATERIALDOC.MD_DATE, MATERIALDOC.MD_STATUS, MATERIALDOCLINE.MDL_QTY, MATERIALDOCLINE.MDL_ORDER_NR " +
                " FROM MATERIALDOCLINE INNER JOIN MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                " WHERE MATERIALDOC.MD_TYPE = @MD_TYPE AND MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY AND MATERIALDOCLINE.MDL_ORDER_NR = @ORDER_NR " +
                " ORDER BY MATERIALDOC.MD_DATE",
                "@MD_TYPE", (int)LookupTypesMatPoslovanje.Razknjizba, "@MAT_KEY", matKey, "@ORDER_NR", orderNr);
        }

        protected override bool Accept()
        {
            var row = CurrentRow;
            // No current row gives false and leaves mdKey unchanged.
            if (row == null)
                return false;
            mdKey = row["MD_KEY"].ToString();
            return true;
        }
    }
}
