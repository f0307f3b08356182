namespace MTpro
{

    /// <summary>Način delovanja obrazca za obdelavo makra.
    /// </summary>
    internal enum FormPositionMode
    {
        /// <summary>Normalno okno z informacijami.
        /// </summary>
        Normal = 0,

        /// <summary>Naprednejši način za makre (vertikalni in horizontalni podajalni profil).
        /// </summary>
        Advanced = 1
    }
}
