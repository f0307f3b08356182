/*
 * Five values 0 to 4 with DescriptionEx keys; an unset value is None, whose key is TasksNone
 * rather than None.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum TasksEnumExporType
    {
        [DescriptionEx("Data;TasksNone")]
        None = 0,

        [DescriptionEx("Data;Preview")]
        Preview = 1,

        [DescriptionEx("Data;Printer")]
        Printer = 2,

        [DescriptionEx("Data;PDF")]
        PDF = 3,

        [DescriptionEx("Data;CSV")]
        CSV = 4
    }
}
