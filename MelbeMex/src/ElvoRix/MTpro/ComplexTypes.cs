using System;

namespace ElvoRix.MTpro
{
    /// <summary>Complex element types.
    /// </summary>
    public enum ComplexTypes
    {
        /// <summary>Sestavljen element
        /// </summary>
        Complex = 0, 

        /// <summary>Korpus
        /// </summary>
        Corpus = 1,

        /// <summary>Police
        /// </summary>
        Shelves = 2,

        /// <summary>Predalnik
        /// </summary>
        Drawer = 3,

        /// <summary>Zunanja stranica fronte
        /// </summary>
        FrontOut = 4,

        /// <summary>Notranja stranica fronte
        /// </summary>
        FrontIn = 5,

        /// <summary>Hrbtišče predalnika
        /// </summary>
        Back = 6,

        /// <summary>Talno podnožje
        /// </summary>
        Base = 7,

        /// <summary>Delovna plošča
        /// </summary>
        Worktop = 8,

        /// <summary>Sredinska stranica predalnika
        /// </summary>
        MiddleSide = 9,

        /// <summary>Dno predalnika
        /// </summary>
        MiddleBottom = 10,

        /// <summary>Lepenka med fronte
        /// </summary>
        FrontBetween = 11,

        /// <summary>Prazna fronta
        /// </summary>
        Double = 12,

        /// <summary>
        /// FrontHand is 13, between Double (12) and Cutting (14). Values 0 to 17 are explicit, so a
        /// new member can be added without shifting the others, and Complex, at 0, is what an unset
        /// field holds.
        /// </summary>
        FrontHand = 13,
        
        /// <summary> Režkanje
        /// </summary>
        Cutting = 14,          

        /// <summary> Profil prijema
        /// </summary>
        HandleProfile = 15,

        /// <summary> Utor prijema
        /// </summary>
        HandleChannel = 16,

        /// <summary> Omara (za primeč)
        /// </summary>
        Cabinet = 17
    }
}
