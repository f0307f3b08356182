namespace MelbeMex
{
    /// <summary>
    /// State of an acceptance document (MATERIALDOC.MD_STATUS): in preparation, accepted into
    /// stock, liquidated (invoice booked).
    /// </summary>
    public enum AcceptanceIntab
    {
        Prepared = 0,
        Acceptanced = 1,
        Liquidate = 2
    }

    /// <summary>
    /// Kind of a material document (MATERIALDOC.MD_TYPE); the values are those of
    /// SettingsData.DocNumberTypes.
    /// </summary>
    public enum DocumentTypes
    {
        Init = (int)SettingsData.DocNumberTypes.ZacetnoStanje,
        Acceptance = (int)SettingsData.DocNumberTypes.Prevzemnica,
        Debiting = (int)SettingsData.DocNumberTypes.Razknjizba
    }

    /// <summary>
    /// MD_TYPE of an acceptance.
    /// </summary>
    public enum ENUMMatDocType
    {
        PREVZEM = (int)SettingsData.DocNumberTypes.Prevzemnica
    }

    /// <summary>
    /// Texts and kinds of the material documents for the stock calculations.
    /// </summary>
    public static class MaterialCommerce
    {
        /// <summary>
        /// MATERIALDOC.MD_TYPE: initial state, acceptance, reservation for an order, debiting.
        /// </summary>
        public enum MdTypes
        {
            InitState = (int)SettingsData.DocNumberTypes.ZacetnoStanje,
            Acceptance = (int)SettingsData.DocNumberTypes.Prevzemnica,
            Order = (int)LookupTypesMatPoslovanje.Rezervacija,
            Debiting = (int)SettingsData.DocNumberTypes.Razknjizba
        }
    }

    /// <summary>
    /// MD_STATUS of a document still in preparation.
    /// </summary>
    public enum ENUMMatDocStatus
    {
        VPRIPRAVI = (int)AcceptanceIntab.Prepared
    }

    /// <summary>
    /// MD_TYPE of the acceptances the acceptance screen lists.
    /// </summary>
    public enum DoType
    {
        Acceptance2 = (int)SettingsData.DocNumberTypes.Prevzemnica
    }

    /// <summary>
    /// Column names of MATERIALDOC, for SQL and grid cells built from them.
    /// </summary>
    public static class MATERIALDOC
    {
        public const string MD_KEY = "MD_KEY";
    }
}
