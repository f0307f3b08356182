namespace MTpro
{
    /// <summary>Akcije za premikajoče makro (InsertMacro)
    /// </summary>
    public enum InsertMacroActions
    {
        /// <summary>
        /// None is 0, the value of an action field never assigned.
        /// </summary>
        None = 0,
        Start = 1,
        GetAngle = 2,
        InsertMacro = 3
    }
}
