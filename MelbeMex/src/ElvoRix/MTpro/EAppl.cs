namespace ElvoRix.MTpro
{
    /// <summary>
    /// Application ids the add-on writes into entities it draws for its own use.
    /// </summary>
    public enum EAppl : ushort
    {
        /// <summary>
        /// The edges of a position's bounding box (Gabarit): 3, the id Parametrise looks for
        /// when an outline edge is picked (its L1 is the edge's number).
        /// </summary>
        BBModelPosition = 3
    }
}
