namespace MTpro {

    /// <summary>NutFalz distane.
    /// </summary>
    public enum NutFalzDistanceModes {

        /// <summary>Outer.
        /// </summary>
        Outer = 0,

        /// <summary>Middle.
        /// </summary>
        Middle = 1,

        /// <summary>Inner.
        /// </summary>
        Inner = 2
    }
}
