/*
 * Three values 0 to 2, each tagged with a DescriptionEx key under the MTpro prefix; an unset field
 * means MaterialColor.
 */
using VelraLin.LanguageSupport;

namespace ElvoRix
{
    public enum UseColorTypes // MTpro settings
    {
        [DescriptionEx("MTpro;MaterialColor")]
        MaterialColor = 0,
         
        [DescriptionEx("MTpro;MaterialColor2")]
        MaterialColor2 = 1,

        [DescriptionEx("MTpro;ElementColor")]
        ElementColor = 2 
    }
}
