namespace MTpro {

    /// <summary>Actions
    /// </summary>
    public enum HolesWizardActions {

        /// <summary>Onemogocene akcije
        /// </summary>
        None = 0,

        /// <summary>Avtomatsko zaruba in izbijanje lukenj
        /// </summary>
        Auto = 1,

        /// <summary>Izbriši luknje
        /// </summary>
        Delete = 2,

        /// <summary>Izbira pod-makra za izbranega uporabnika
        /// </summary>
        SelectMacro = 3,

        /// <summary>Lookup okno za iskanje makrov v bazi
        /// </summary>
        Lookup = 4
    }
}
