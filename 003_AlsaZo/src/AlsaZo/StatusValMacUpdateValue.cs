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
    }
}
