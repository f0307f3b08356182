namespace ElvoRix.MTpro
{
    /// <summary>Povezava na MegaCAD-a.
    /// </summary>
    public interface IEid
    {
        /// <summary>
        /// Eid has a setter, so any holder of this interface can change it.
        /// </summary>
        uint Eid { get; set; }
    }
}
