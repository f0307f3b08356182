#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
    /// <summary>
    /// Activity codes for work-time records; each string is the stored VrstaKalkulacije value, so
    /// changing one breaks matching against saved records.
    /// </summary>
    public static class ACTIVITIES
    {
        /// <summary>
        /// Assembly work - VrstaKalkulacije = MON
        /// </summary>
        public const string Montaza = "MON";

        /// <summary>
        /// Unpaid vacation(DopustNPL) – VrstaKalkulacije = ODN
        /// </summary>
        public const string NeplacaniOdmor = "ODN";

        /// <summary>
        /// Paid leave(DopustPl) – VrstaKalkulacije = ODP
        /// </summary>
        public const string PlacaniOdmor = "ODP";

        /// <summary>
        /// Unpaid absence(OdsotnostNPL) – VrstaKalkulacije = ONP
        /// </summary>
        public const string NeplacanaOdsotnos = "ONP";

        /// <summary>
        /// Paid absence(OdsotnostPL) – VrstaKalkulacije = OPL
        /// </summary>
        public const string PlacanaOdsotnost = "OPL";

        /// <summary>
        /// Holiday(Praznik) – VrstaKalkulacije = PRA
        /// </summary>
        public const string Praznik = "PRA";

        /// <summary>
        /// Production work – VrstaKalkulacije = PRD
        /// </summary>
        public const string ProizvodnoDelo = "PRD";

        /// <summary>
        /// Overhead costs(ProizvodnaRezija) – VrstaKalkulacije = PRE
        /// </summary>
        public const string ProizvodnaRezija = "PRE";

        /// <summary>
        /// Administration(UpravnaRezija) – VrstaKalkulacije = URE
        /// </summary>
        public const string UpravnaRezija = "URE";

        /// <summary>
        /// Transport(Voznja) – VrstaKalkulacije = VOZ
        /// </summary>
        public const string Voznja = "VOZ";

        /// <summary>
        /// Vacation(Dopust) – VrstaKalkulacije =  DOP
        /// </summary>
        public const string Dopust = "DOP";

        /// <summary>
        /// Extraordinary leave(Izredni dopust) – VrstaKalkulacije = IDP
        /// </summary>
        public const string IzredniDopust = "IDP";

        /// <summary>
        /// Sick leave(Bolniška) – VrstaKalkulacije =  BOL
        /// </summary>
        public const string Bolniska = "BOL";
    }
}
