/*
 * Five task kinds 0 to 4, each with a DescriptionEx key under the Data prefix; an unset value is
 * Lists.
 */
using VelraLin.LanguageSupport;
namespace MelbeMex
{
    public enum TasksEnum
    {
        [DescriptionEx("Data;Izpisi")]
        Lists = 0,

        [DescriptionEx("Data;Izvozi")]
        Exports = 1,

        [DescriptionEx("Data;Cnc")]
        Cnc = 2,

        [DescriptionEx("Data;Numbering")]
        Numbering = 3,

        [DescriptionEx("Data;Upload")]
        Upload = 4
    }
}
