namespace MTpro
{
    /// <summary>Button states for Var9 (ToggleChange).
    /// </summary>
    public enum ButtonVar9
    {
        /// <summary>
        /// None is 0, so an unset state is neither Var9a nor Var9b.
        /// </summary>
        None = 0,
        Var9a = 1,
        Var9b = 2
    }
}
