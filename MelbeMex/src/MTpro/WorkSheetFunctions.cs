namespace MTpro
{

    /// <summary>Types of subroutines in a work table.
    /// </summary>
    public enum WorkSheetFunctions
    {
        /// <summary>Številčenje makrov
        /// </summary>
        Numbering = 0,

        /// <summary>Merjenje dimenzij makrov
        /// </summary>
        Dimensions = 1
    }
}
