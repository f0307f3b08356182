namespace MTpro
{
    /// <summary>Button states for VarZ1.
    /// </summary>
    public enum ButtonVarZ
    {
        /// <summary>
        /// None is 0, so an unset state is neither VarZ1a nor VarZ1b.
        /// </summary>
        None = 0,
        VarZ1a = 1,
        VarZ1b = 2
    }
}
