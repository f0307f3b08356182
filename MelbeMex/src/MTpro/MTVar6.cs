namespace MTpro
{
    /// <summary>
    /// Additional variables of special form Var6, kept in <see cref="SettingsSpecialForms"/>.
    /// </summary>
    public class MTVar6
    {
        /// <summary>
        /// Constructor Var6
        /// </summary>
        public MTVar6()
        {
            // The first choice of each selection group starts true, as in the other forms.
            this.rb1 = true;
            this.Orient1 = true;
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
        public bool rb2 { get; set; }
        public bool rb3 { get; set; }
        /// <summary>
        /// Orientation choices where only Orient1 starts true.
        /// </summary>
        public bool Orient1 { get; set; }
        public bool Orient2 { get; set; }
        public bool Orient3 { get; set; }
    }
}
