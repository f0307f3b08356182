namespace MTpro {

    /// <summary>Actions
    /// </summary>
    public enum ElementWizardActions {

        /// <summary>Onemogocene akcije
        /// </summary>
        None = 0,

        /// <summary>Izbira makra
        /// </summary>
        SelectMacro = 1
    }
}
