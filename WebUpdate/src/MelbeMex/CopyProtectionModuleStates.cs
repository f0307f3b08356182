namespace MelbeMex
{
    /// <summary>
    /// stanja modulov glede na copy protection
    /// </summary>
    public enum CopyProtectionModuleStates
    {
        /// <summary>
        /// Modul je nepolno registriran na registracijski stevilki, status - kratkotrajno registriran
        /// </summary>
        Unregistered,
        /// <summary>
        /// Modul je OK na registracijski stevilki - status registriran
        /// </summary>
        Registered,
        /// <summary>
        /// Modul je na demo nacinu - registracijski pogoji niso zadovoljeni
        /// </summary>
        Demo
    }
}
