/*
 * Three workshop report kinds 0 to 2 with DescriptionEx keys; an unset field holds ElementsList.
 */
using VelraLin.LanguageSupport;
namespace MelbeMex
{
    public enum WorkshopReportTypes 
    {
        [DescriptionEx("Data;SeznamElementov")]
        ElementsList = 0,

        [DescriptionEx("Data;SeznamMaterialov")]
        MaterialsList = 1,

        [DescriptionEx("Data;Etikete")]
        Etikete = 2
    }
}
