namespace MelbeMex
{
    /// <summary>
    /// The states of a material order line (MATORDERDET.MOD_STATUS) that an acceptance works
    /// with; the values are those of StatusMarOrder: ordered, partly delivered, delivered.
    /// </summary>
    public enum MaterialOrderDocLineStatus
    {
        Odprto = (int)StatusMarOrder.Naroceno,
        Delno = (int)StatusMarOrder.DelnoDobavljeno,
        Zakljuceno = (int)StatusMarOrder.Dobavljeno
    }
}
