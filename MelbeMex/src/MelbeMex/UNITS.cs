using System.Collections.Generic;

namespace MelbeMex
{
    /// <summary>
    /// UNITS
    /// </summary>
    public static class UNITS
    {
        /// <summary>
        /// Retorna la descripció de les UNITATS a partir de la seva clau
        /// </summary>
        public static string GetDescription(string unKey)
        {
            // Reads UN_DESC for the unit key through the shared Data.ReadString lookup.
            return MelbeMex.Data.ReadString("UNITS", "UN_DESC", unKey);
        }

        /// <summary>
        /// Shared mutable static dictionary; nothing in this class fills it, and all callers see
        /// the same instance.
        /// </summary>
        public static Dictionary<string, string> Units = new Dictionary<string, string>();
    }
}
