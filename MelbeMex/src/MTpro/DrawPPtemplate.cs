namespace MTpro
{
    /// <summary>
    /// Division counts of the point-profile templates.
    /// </summary>
    public static class DrawPPtemplate
    {
        /// <summary>
        /// Parts an open section is split into by Construction.SplitPPT (the PPTS command).
        /// </summary>
        public const int OpenSection = 10;
    }
}
