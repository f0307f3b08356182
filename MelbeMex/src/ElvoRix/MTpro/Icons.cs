namespace ElvoRix.MTpro
{
    /// <summary>
    /// Indices of node pictures in the image lists of the macro tree.
    /// </summary>
    public enum Icons
    {
        Macro = 42,
        ComplexMul = 44
    }
}
