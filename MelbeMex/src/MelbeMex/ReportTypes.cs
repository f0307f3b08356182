/*
 * Ten report kinds numbered 0 to 9, each tagged with a DescriptionEx key under the Data prefix; an
 * unset value is CustomerAdministrationReport.
 */
using VelraLin.LanguageSupport;
namespace MelbeMex
{
    /// <summary>
    /// Values are consecutive, so any integer from 0 to 9 cast to ReportTypes names a member, and
    /// 10 or more names none.
    /// </summary>
    public enum ReportTypes
    {
        [DescriptionEx("Data;IzpisZaKupca")]
        CustomerAdministrationReport = 0,

        [DescriptionEx("Data;IzpisZaDelavnico")]
        WorkshopReport = 1,

        [DescriptionEx("Data;IzpisPonudb/DelovnihNalogov")]
        OrdersReport = 2,

        [DescriptionEx("Data;IzpisMaterialov")]
        MaterialsReport = 3,

        [DescriptionEx("Data;IzpisCasov")]
        TimesReport = 4,

        [DescriptionEx("Data;IzpisDelavcev")]
        WorkersReport = 5,

        [DescriptionEx("Data;IzpisKupcev")]
        CustomersReport = 6,

        [DescriptionEx("Data;IzpisDobaviteljev")]
        SuppliersReport = 7,

        [DescriptionEx("Data;IzpisElementov")]
        ElementsReport = 8,

        [DescriptionEx("Data;IzpisDejavnosti")]
        ActivitiesReport = 9
    }
}
