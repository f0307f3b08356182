namespace ElvoRix
{

    /// <summary>
    /// Default is 0, so an unset preview mode reads as Default.
    /// </summary>
    public enum PreviewModes
    {
        /// <summary>Default.
        /// </summary>
        Default = 0,

        /// <summary>Širina strani.
        /// </summary>
        PageWidth = 1,

        /// <summary>Cela stran.
        /// </summary>
        FullPage = 2
    }
}
