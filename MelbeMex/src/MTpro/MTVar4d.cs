namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var4d, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar4d : MTVarOptions
    {
        /// <summary>
        /// Front code of the middle side; null until the form sets it.
        /// </summary>
        public string Middle { get; set; }
    }
}
