/*
 * Three modes 0 to 2; an unset field holds Design.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum ReportTypeMatOrder
    {
        Design = 0,
        Preview = 1,
        Report = 2
    }
}
