namespace MTpro
{
    ///
    /// <summary>Propagation Type.
    /// <list type="number">
    ///     <item>FORWARD</item>
    ///     <item>BACK</item>
    /// </list>
    /// </summary>
    /// 
    internal enum PropagationType
    {
        /// <summary>
        /// FORWARD is 0, so an unset direction reads as FORWARD.
        /// </summary>
        FORWARD = 0,

        BACK = 1
    }
}
