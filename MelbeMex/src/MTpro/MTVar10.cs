namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var10, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar10
    {
        /// <summary>
        /// Constructor Var10
        /// </summary>
        public MTVar10()
        {
            // The first choice of the selection group starts true, as in the other forms.
            this.rb1 = true;
        }
        public double Number1 { get; set; }
        public double Number2 { get; set; }
        public double Number3 { get; set; }
        public string Str1 { get; set; }
        public string Str2 { get; set; }
        public string Str3 { get; set; }
        /// <summary>
        /// Selection of the active text line; only rb1 starts true.
        /// </summary>
        public bool rb1 { get; set; }
        public bool rb3 { get; set; }
    }
}
