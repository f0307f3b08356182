/*
 * Ushort codes 0 to 2 that tell GetFilters whether the filters are for export, import or insert.
 */
namespace AlsaZo
{
    public enum ImpExpOperationTypes : ushort
    {
        ForExport = 0,
        ForImport = 1,
        ForInsert = 2,
    }
}
