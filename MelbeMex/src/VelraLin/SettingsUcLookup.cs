using System;

namespace VelraLin
{
    /// <summary>
    /// Options of the material lookup, kept in SettingsUcLookupMaterials.xml: the material levels
    /// shown, whether temporary materials come first, and how edited materials are applied.
    /// </summary>
    [Serializable]
    public class SettingsUcLookup
    {
        public bool Temporary { get; set; }
        public bool Level1 { get; set; } = true;
        public bool Level2 { get; set; } = true;
        public bool Level3 { get; set; } = true;
        public MelbeMex.EditMaterials EditMaterial { get; set; }
    }
}
