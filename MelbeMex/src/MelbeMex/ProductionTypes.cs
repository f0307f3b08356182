using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// How an element is produced; stored as a number in EL_PRODUCTION_TYPE and
    /// OE_PRODUCTION_TYPE (0 for new elements). Line elements get the production line's
    /// overmeasure.
    /// </summary>
    public enum ProductionTypes
    {
        [DescriptionEx("Data;ProductionTypes.Standard")]
        Standard = 0,

        [DescriptionEx("Data;ProductionTypes.Line")]
        Line = 1,

        [DescriptionEx("Data;ProductionTypes.NestingFormat")]
        NestingFormat = 2
    }
}
