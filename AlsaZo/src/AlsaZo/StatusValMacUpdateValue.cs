namespace AlsaZo
{
    /// <summary>
    /// Default is 0.
    /// </summary>
    public enum StatusValMacUpdateValue : uint
    {
        StatusValMacUpdateDefault = 0x0,
        StatusValMacUpdateRename = 0x1,
        StatusValMacUpdateAll = 0x2,
        /// <summary>
        /// The macros were saved by the application itself.
        /// </summary>
        StatusValMacUpdateSaved = 0x3,

        // Other names the callers use
        Saved = StatusValMacUpdateSaved,
    }
}
