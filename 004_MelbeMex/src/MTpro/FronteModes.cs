namespace MTpro
{

    /// <summary>
    /// Manual is 0 and is what an unset field holds; SelectToJoin is last at 3.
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

        SelectToJoin = 3
    }
}
