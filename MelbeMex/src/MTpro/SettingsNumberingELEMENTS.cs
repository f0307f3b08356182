using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Numbering settings of the element list, kept in the element list numbering XML file: how
    /// new elements of a work order are numbered.
    /// </summary>
    public class SettingsNumberingELEMENTS
    {
        public NumberingTypes Type { get; set; }
    }
}
