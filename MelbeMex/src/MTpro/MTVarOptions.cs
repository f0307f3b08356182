namespace MTpro
{
    /// <summary>
    /// The additional variables that special forms Var4a, Var4b, Var4c, Var4d, Var8a and Var8b share.
    /// </summary>
    public abstract class MTVarOptions
    {
        protected MTVarOptions()
        {
            // The first choice of each selection group starts true, as in the other forms.
            this.rb1 = true;
            this.Orient1 = true;
        }
        public double Number1 { get; set; }
        public double Number2 { get; set; }
        public double Number3 { get; set; }
        public double Number4 { get; set; }
        public string Str1 { get; set; }
        public string Str2 { get; set; }
        public string Str3 { get; set; }
        public string Str4 { get; set; }
        /// <summary>
        /// Selection of the active text line; only rb1 starts true.
        /// </summary>
        public bool rb1 { get; set; }
        public bool rb3 { get; set; }
        public bool rb4 { get; set; }
        /// <summary>
        /// Orientation choices where only Orient1 starts true.
        /// </summary>
        public bool Orient1 { get; set; }
        public bool Orient2 { get; set; }
        public bool Orient3 { get; set; }
        /// <summary>
        /// Front codes of the sides; null until the form sets them.
        /// </summary>
        public string Left { get; set; }
        public string Right { get; set; }
    }
}
