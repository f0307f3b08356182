/*
 * Three modes 0 to 2; an unset field holds Design.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum ReportDesignShow
    {
        Design = 0,
        Show = 1,
        Run = 2
    }
}
