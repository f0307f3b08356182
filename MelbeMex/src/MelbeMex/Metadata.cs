using System.ComponentModel.DataAnnotations;
using AlsaZo;
using ElvoRix.MTpro;


namespace MelbeMex
{
    /// <summary>
    /// Инструменты для обработки данных
    /// </summary>
    public static partial class Metadata
    {
        /// <summary>
        /// Global switch with no synchronization, so every caller shares it; starts off (false).
        /// </summary>
        public static bool UpdateDatabaseFromTico { get; set; } = false;
    }
}
