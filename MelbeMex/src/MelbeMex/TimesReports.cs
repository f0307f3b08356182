/*
 * Two report kinds with DescriptionEx keys; an unset field holds Times.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum TimesReports 
    {
        [DescriptionEx("Data;Casi")]
        Times = 0,

        [DescriptionEx("Data;Pregled")]
        Views = 1
    };
}
