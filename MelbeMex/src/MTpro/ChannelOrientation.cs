namespace MTpro
{
    /// <summary>Orientation of the channel (VodoravnaP, NavpicnaP, NeveljavnaP).
    /// </summary>
    public enum ChannelOrientation
    {
        /// <summary>
        /// Horizontal is 0, so an unset orientation reads as Horizontal, not Invalid.
        /// </summary>
        Horizontal = 0,

        Vertical = 1,

        Invalid = 2
    }
}
