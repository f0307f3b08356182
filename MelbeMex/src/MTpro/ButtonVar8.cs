namespace MTpro
{
    /// <summary>Button states for Var8 (Rotate).
    /// </summary>
    public enum ButtonVar8
    {
        /// <summary>
        /// None is 0, so an unset state is neither Var8a nor Var8b.
        /// </summary>
        None = 0,
        Var8a = 1,
        Var8b = 2
    }
}
