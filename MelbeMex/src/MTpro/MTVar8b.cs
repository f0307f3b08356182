namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var8b, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar8b : MTVarOptions
    {
    }
}
