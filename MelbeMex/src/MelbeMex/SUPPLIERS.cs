
namespace MelbeMex
{
    /// <summary>
    /// SUPPLIERS
    /// </summary>
    public static class SUPPLIERS
    {
        /// <summary>
        /// Retorna el tipus d'entrega del material per defecte a importar per proveidor
        /// </summary>
        /// <param name="suppKey"></param>
        /// <returns></returns>
        public static int GetImportDeliveryType(string suppKey)
        {
            // Reads SUPP_IMPDELTYPE for the supplier; the value for a missing supplier depends on
            // Data.ReadInteger.
            return MelbeMex.Data.ReadInteger("SUPPLIERS", "SUPP_IMPDELTYPE", suppKey);
        }
    }
}
