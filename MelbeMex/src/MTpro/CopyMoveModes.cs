namespace MTpro
{
    /// <summary>Copy move modes.
    /// </summary>
    public enum CopyMoveModes
    {
        /// <summary>V platnu z/premakni.
        /// </summary>
        Move = 0,

        /// <summary>V platnu kopiraj.
        /// </summary>
        Copy = 1,

        /// <summary>Zajeri
        /// </summary>
        CopyParametric = 2,

        /// <summary>
        /// Array is 3, after CopyParametric; Move, at 0, is what an unset field holds.
        /// </summary>
        Array = 3
    }
}
