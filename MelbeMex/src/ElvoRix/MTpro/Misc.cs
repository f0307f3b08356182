namespace ElvoRix.MTpro
{
    /// <summary>
    /// Angle constants in radians.
    /// </summary>
    public static class Misc
    {
        public const double RD90 = System.Math.PI / 2;
    }
}
