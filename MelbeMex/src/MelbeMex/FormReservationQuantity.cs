/*
 * Shows, without an OK action, the reservation document lines for one material and one work order.
 * The caller must set MdlMatKey, MdlMatDesc and ModOrderNr before the form loads, because the Load
 * handler reads them for both the title and the query parameters.
 */
namespace MelbeMex
{
    /// <summary>
    /// The reservations of a material for a work order: the reservation document lines with
    /// their quantities.
    /// </summary>
    public class FormReservationQuantity : QueryGridForm
    {
        public string MdlMatKey { get; set; }
        public string MdlMatDesc { get; set; }
        public string ModOrderNr { get; set; }

        public FormReservationQuantity()
            : base("FormReservationQuantity", "Rezervirane količine")
        {
            // Display only; nothing is returned to the caller.
            btnOK.Visible = false;
            Load += (sender, e) =>
            {
                Text = Text + " - " + MdlMatKey + " " + MdlMatDesc + " / " + ModOrderNr;
                // Only documents of the reservation type are read, matched on both material key
                // and order number and ordered by document date.
                ShowQuery("SELECT MATERIALDOC.MD_KEY, MATERIALDOC.MD_DATE, MATERIALDOCLINE.MDL_QTY, MATERIALDOCLINE.MDL_ORDER_NR " +
                          " FROM MATERIALDOCLINE INNER JOIN MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                          " WHERE MATERIALDOC.MD_TYPE = @MD_TYPE AND MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY AND MATERIALDOCLINE.MDL_ORDER_NR = @ORDER_NR " +
                          " ORDER BY MATERIALDOC.MD_DATE",
                          "@MD_TYPE", (int)LookupTypesMatPoslovanje.Rezervacija, "@MAT_KEY", MdlMatKey, "@ORDER_NR", ModOrderNr);
            };
        }
    }
}
