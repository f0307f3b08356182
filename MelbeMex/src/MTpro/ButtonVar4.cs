namespace MTpro
{
    /// <summary>Button states for Var4 (ReorderMenu).
    /// </summary>
    public enum ButtonVar4
    {
        /// <summary>
        /// None is 0; the four states take the values 1 to 4.
        /// </summary>
        None  = 0,
        Var4a = 1,
        Var4b = 2,
        Var4c = 3,
        Var4d = 4
    }
}
