namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var8a, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar8a : MTVarOptions
    {
    }
}
