namespace MTpro {
    /// <summary>Special flag.
    /// </summary>
    public enum ButtonSpecial {
        
        /// <summary>No special processing.
        /// </summary>
        None = 0,

        /// <summary>Open promt box.
        /// </summary>
        Var1 = 1,

        /// <summary>Open value list.
        /// </summary>
        Var2 = 2,

        /// <summary>Open all special menu.
        /// </summary>
        Var3 = 3,

        /// <summary>Open order menu.
        /// </summary>
        Var4 = 4,

        /// <summary>Open change menu.
        /// </summary>
        Var5 = 5,

        /// <summary>Open toggle menu.
        /// </summary>
        Var6 = 6,

        /// <summary>Open lookup menu.
        /// </summary>
        Var7 = 7,

        /// <summary>Open swivel menu.
        /// </summary>
        Var8 = 8,

        /// <summary>Open toggle and change menu.
        /// </summary>
        Var9 = 9,

        /// <summary>Open thickness menu.
        /// </summary>
        Var10 = 10,

        /// <summary>Open header menu.
        /// </summary>
        Var11 = 16,

        /// <summary>Koeficient menu.
        /// </summary>
        VarZ1 = 11,

        /// <summary>
        /// Values 11 to 15 belong to VarZ1 through VarI2, and Var11 is 16, so the number in a Var
        /// member's name does not give its value.
        /// </summary>
        VarZ2 = 12,

        VarZ3 = 13,

        VarI1 = 14,

        VarI2 = 15
    }
}
