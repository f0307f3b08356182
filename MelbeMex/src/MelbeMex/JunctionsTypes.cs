namespace MelbeMex
{
    /// <summary>
    /// Zajera is 0, so an unset junction type reads as Zajera.
    /// </summary>
    public enum JunctionsTypes
    {
        /// <summary>Zajera
        /// </summary>
        Zajera = 0,
        /// <summary>Utor
        /// </summary>
        Utor = 1,
        /// <summary>Brazda utor
        /// </summary>
        BrazdaUtor = 2,
        /// <summary>Pero utor
        /// </summary>
        PeroUtor = 3,
        /// <summary>Čep
        /// </summary>
        Cep = 4
    };
}
