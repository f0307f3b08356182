namespace MTpro
{
    /// <summary>Vrsta obrobe teksta
    /// </summary>
    public enum FrameText
    {
        /// <summary>Brez obrobe
        /// </summary>
        None = 0,

        /// <summary>Krog
        /// </summary>
        Circle = 1,

        /// <summary>Elipsa
        /// </summary>
        Elipse = 2,

        /// <summary>Pravokotnik
        /// </summary>
        Rectangle = 3,

        /// <summary>Trikotnik
        /// </summary>
        Triangle = 4
    }
}
