/*
 * Exposes a readable and writable MRcatalogs value as the MRcatalog property.
 */
namespace MegaRAY
{
    public interface IMegaRayCatalog
    {
        MRcatalogs MRcatalog { get; set; }
    }
}
