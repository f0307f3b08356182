namespace MTpro
{

    /// <summary>
    /// Manual is 0 and is what an unset field holds.
    /// </summary>
    public enum FronteModes
    {
        Manual = 0,

        /// <summary>AutoAdvance.
        /// </summary>
        AutoAdvance = 1,

        /// <summary>Multiselect.
        /// </summary>
        Multiselect = 2,

        SelectToJoin = 3,

        /// <summary>One front only: placing fronts ends after the first.
        /// </summary>
        OneFront = 4
    }
}
