/*
 * Seven statuses numbered 0 to 6, each tagged with a DescriptionEx key of the same name under the
 * Data prefix; an unset value holds Vpripravi.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public enum StatusMarOrder
    {
        [DescriptionEx("Data;Vpripravi")] 
        Vpripravi =  0,

        [DescriptionEx("Data;DelnoNaroceno")]
        DelnoNaroceno = 1,

        [DescriptionEx("Data;Naroceno")]
        Naroceno = 2,

        [DescriptionEx("Data;DelnoDobavljeno")]
        DelnoDobavljeno = 3,

        [DescriptionEx("Data;Dobavljeno")]
        Dobavljeno = 4,

        [DescriptionEx("Data;Zaloga")]
        Zaloga = 5,

        [DescriptionEx("Data;Povprasevanje")]
        Povprasevanje = 6
    }
}
