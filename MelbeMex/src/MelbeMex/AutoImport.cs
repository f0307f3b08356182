namespace MelbeMex
{
    /// <summary>
    /// Suppliers whose data is imported without asking for a file.
    /// </summary>
    public static class AutoImport
    {
        /// <summary>
        /// True when the supplier has an import delivery type set (SUPP_IMPDELTYPE not None).
        /// </summary>
        public static bool AutoImportSOG(string suppKey)
        {
            return SUPPLIERS.GetImportDeliveryType(suppKey) != (int)ImportDeliveryTypes.None;
        }
    }
}
