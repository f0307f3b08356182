namespace MTpro {

    /// <summary>NutFalz distane.
    /// </summary>
    public enum NutFalzDistanceModes {

        /// <summary>Outer.
        /// </summary>
        Outer = 0,

        /// <summary>The groove's outer edge, the one the distance is measured to.
        /// </summary>
        LeftEdge = Outer,

        /// <summary>Middle.
        /// </summary>
        Middle = 1,

        /// <summary>Inner.
        /// </summary>
        Inner = 2
    }
}
