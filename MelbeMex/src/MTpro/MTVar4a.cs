namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var4a, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar4a : MTVarOptions
    {
    }
}
