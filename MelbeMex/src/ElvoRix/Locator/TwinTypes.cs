using System;

namespace ElvoRix.Locator
{
    /// <summary> Vrsta simetrije 
    /// </summary>
    public enum TwinTypes
    {
        /// <summary> Posamezni (brez simetrije) </summary>
        Single,
        
        /// <summary> Glavni - angl. Master </summary> 
        Master,
        
        /// <summary> Stranski - angl. Slave </summary> 
        Slave
    }
}
