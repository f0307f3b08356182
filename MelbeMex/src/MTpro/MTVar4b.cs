namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var4b, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar4b : MTVarOptions
    {
    }
}
