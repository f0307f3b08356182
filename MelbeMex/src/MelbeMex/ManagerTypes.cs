/*
 * No explicit values: members count from Materials 0 to InflationRates 19 in declaration order.
 */
namespace MelbeMex
{
    public enum ManagerTypes
    {
        Materials, Elements, UserParameters, MtsxManager, PostCodes, CountryCodes, 
        Costs, Units, Currencies, Workers, Customers, Suppliers, Activities, 
        Orders, Projects, Images, Templates, MatArts, MegaCode, InflationRates
    }
}
