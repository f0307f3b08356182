namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var4c, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar4c : MTVarOptions
    {
    }
}
