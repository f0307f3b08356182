namespace MelbeMex
{
    /// <summary>
    /// Which supplier price field an acceptance line updates in MATSUPP.
    /// </summary>
    public enum TypePrice
    {
        Price,
        Discount1,
        Discount2,
        Discount3,
        Discount4
    }
}
