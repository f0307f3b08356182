namespace ElvoRix.MTpro
{
    /// <summary>
    /// Application ids the add-on writes into entities it draws for its own use; they are set and
    /// looked for only by the add-on, so each must differ from the ids its holes and parts carry
    /// (1 to 4).
    /// </summary>
    public enum EAppl : ushort
    {
        /// <summary>
        /// The edges of a position's bounding box (Gabarit).
        /// </summary>
        BBModelPosition = 101
    }
}
