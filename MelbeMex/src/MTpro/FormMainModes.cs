namespace MTpro
{
    /// <summary>
    /// Full is 0, so an unset mode reads as Full.
    /// </summary>
    public enum FormMainModes
    {
        Full = 0,
        Lookup = 1,
        SetVar = 2,
        EditVar = 3,
        /// <summary>Opened to add a position.</summary>
        AddPosition = 4
    }
}
