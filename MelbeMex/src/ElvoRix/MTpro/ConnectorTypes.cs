namespace ElvoRix.MTpro {

    /// <summary>Vrste preklopov
    /// </summary>
    public enum ConnectorTypes {

        /// <summary>Okrogli preklop
        /// </summary>
        Dowel = 0,

        /// <summary>Ploščat preklop
        /// </summary>
        Connector = 1,

        /// <summary>Preklop vrste Lamello
        /// </summary>
        Lamello = 2
    }
}
