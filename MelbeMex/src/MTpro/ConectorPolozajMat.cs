namespace MTpro
{
    /// <summary>
    /// Position of a connector in a material's hole data (MH_INT1): 0 left and 1 right for a
    /// vertical channel end, 3 top and 4 bottom for a horizontal one.
    /// </summary>
    public enum ConectorPolozajMat
    {
        Left = 0,
        Right = 1,
        Top = 3,
        Bottom = 4
    }
}
