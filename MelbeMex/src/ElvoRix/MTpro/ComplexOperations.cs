namespace ElvoRix.MTpro {

    /// <summary>Vrste sestavljenih operacij.
    /// </summary>
    public enum ComplexOperations {

        /// <summary>
        /// Undefined is -1, so an unset field reads as Merge (0), not Undefined.
        /// </summary>
        Undefined = -1,

        Merge = 0,

        MergeOperation = 1
    }
}
