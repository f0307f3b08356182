namespace ElvoRix.MTpro
{
    /// <summary>
    /// Reserved entity groups. SUPPORT2D is group 0xFFFF, the group hidden elements are moved to
    /// (MTproMacro.GetInvisibleIds); element lists and hole cutting skip it as well.
    /// </summary>
    public enum EG : ushort
    {
        SUPPORT2D = 0xFFFF
    }
}
