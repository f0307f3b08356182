namespace MelbeMex
{
    /// <summary>
    /// The lookup's settings as its host form sets them.
    /// </summary>
    public partial class UcLookup
    {
        /// <summary>
        /// What the lookup lists; the host form sets it before LoadData.
        /// </summary>
        public LookupTypes SetLookupTypes
        {
            get { return looktype; }
            set { looktype = value; }
        }

        /// <summary>
        /// Name of the text box the lookup was opened from (material lookups filter by it).
        /// </summary>
        public object LookUpSettings = null;

        /// <summary>
        /// Material lookup options (levels, temporary materials, edit mode), kept in
        /// SettingsUcLookupMaterials.xml.
        /// </summary>
        public VelraLin.SettingsUcLookup Settings;

        /// <summary>
        /// Length of the material/element type captions (setting MatElemArtLen; 0 is no limit).
        /// </summary>
        private int matElemArtLen;

        /// <summary>
        /// Supplier whose price list a supplier price lookup shows.
        /// </summary>
        public string SuppKey { get; set; }

        /// <summary>
        /// Set: a selection is copied to the host form without closing it.
        /// </summary>
        public bool DisableCloseSelected { get; set; }

        /// <summary>
        /// Date of the debiting a stock lookup is for.
        /// </summary>
        public string DebitingDate;
    }
}
