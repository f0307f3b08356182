/*
 * Two STL output formats: ASCII (0, the default) and Binary.
 */
using VelraLin.LanguageSupport;

namespace MTpro
{
    public enum StlExportTypes
    {
        [DescriptionEx("MTpro;ASCII")]
        ASCII = 0,

        [DescriptionEx("MTpro;Binary")]
        Binary = 1
    }
}
