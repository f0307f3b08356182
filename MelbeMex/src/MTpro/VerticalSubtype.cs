namespace MTpro
{
    public enum VerticalSubtype
    {
        /// <summary>Horizontal items symetric position to origin
        /// </summary>
        SameX = 0,

        /// <summary>
        /// DifferentX is 1; SameX, at 0, is what an unset field holds.
        /// </summary>
        DifferentX = 1
    }
}
