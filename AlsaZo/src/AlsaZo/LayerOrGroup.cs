namespace AlsaZo
{
    /// <summary>
    /// Chooses between the layer list and the group list; ForLayer is 0, the default.
    /// </summary>
    public enum LayerOrGroup : ushort
    {
        ForLayer = 0,
        ForGroup = 1,

        // Other names the callers use
        LAY = ForLayer, Layer = ForLayer,
        Group = ForGroup,
    }
}
