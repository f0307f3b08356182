/*
 * Four lock types 0 to 3, each tagged with a DescriptionEx key; an unset value is Universal.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum LockTypes
    {
        [DescriptionEx("Data;LockTypeUniversal")]
        Universal = 0,

        [DescriptionEx("Data;LockTypeLeft")]
        Left = 1,

        [DescriptionEx("Data;LockTypeRight")]
        Right = 2,

        [DescriptionEx("Data;LockTypePredal")]
        Predal = 3
    }
}
