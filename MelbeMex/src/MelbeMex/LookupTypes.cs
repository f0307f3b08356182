/*
 * Only None has an explicit number; the rest count up from 1 in declaration order (Materials 1,
 * LookupMaterials 7, LookupDecor 30), so inserting a member renumbers every later one.
 */
namespace MelbeMex
{
    public enum LookupTypes
    {
        None = 0,
        // Surovine, Elementi, Dobavitelji, Kupci, Delavci, Ponudba
        Materials, Elements, Suppliers, Customers, Workers, Orders,
        // LookupSurovine (v Surovinah), LookupStranke (v Strankah) ...
        LookupMaterials, LookupCustomers, LookupWorkers, LookupElements, LookupSuppliers, 
        LookupOrders, LookupPositions, Activities, LookupActivities, LookupCurrency, 
        LookupUnits, Stock, LookupPostCode, LookupCountryCode, PrintOrders, Lists, 
        Exports, LookupMatSupp, LookupLists, LookupExports, LookupCnc, LookupSupplierPrice,
        LookupProjects, LookupDecor
    }
}
