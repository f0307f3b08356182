namespace MTpro
{

    /// <summary>Vrsta stranice.
    /// </summary>
    public enum PlaneTypes
    {
        /// <summary>Brez obdelave.
        /// </summary>
        SPEC = 0,

        /// <summary>Plošček normalno, stotko .
        /// </summary>
        PS = 1,

        /// <summary>Zrušeno, stotko.
        /// </summary>
        PZ = 2,

        /// <summary>Raven normalno, stotko.
        /// </summary>
        RS = 3,

        /// <summary>Zrušeno, stotko.
        /// </summary>
        RZ = 4,

        /// <summary>Odžagaj levo.
        /// </summary>
        RL = 5,

        /// <summary>Odžagaj desno.
        /// </summary>
        RD = 6
    }
}
