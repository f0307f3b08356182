namespace ElvoRix.MTpro
{
    public enum ElementNodeTypes
    {
        /// <summary>
        /// Undefined is -1, so an unset field reads as Cuboid (0), not Undefined.
        /// </summary>
        Undefined = -1,

        Cuboid = 0,
        Cylinder = 1,
        Prism = 2,
        FRAME = 3,      // 1-koraken profil
        KOT_POZ = 4,    // kot pozicija

        //POZICIONIRANJE ELEMENTA
        Macro = 5,
        Sweep = 6, // element narejen iz profila
        FIX_LOCK = 7, // fiksacija predalnika
        POTEK = 8, // pot pri profilih
        KOT = 9, // šteje od vrha media cad - 1 kot

        // makriji v mtpro => mtpro tip pozicijonskega elementa #define
        EXCENT_HOLE = 10,   // ekscentrična luknja 
        PANT_HOLE = 11,     // luknje za tečaje 
        SHELF_HOLE = 12,    // luknje za police
        MOZNIK_HOLE = 13,   // mozniki 
        DRIVE_HOLE = 14,    // luknje za Hafele podajanje 
        HANDLE_HOLE = 15,   // luknje za prijemalo 
        SILENCE_HOLE = 16,  // luknje za tlačilka 
        LOCK_HOLE = 17,     // luknje za šperovec 
        LEG_HOLE = 18,      // luknje za podnožja 
        FREE_HOLE = 19,     // prosta luknja 
        LIFT_HOLE = 20,     // LIFT
        NOT_HOLE = 21,      // NOTRANJA Luknja 
        SLIDE_HOLE = 22,    //LIFTplosca - 23

        /// <summary>
        /// Values jump from 22 to 25; 23 and 24 name no member.
        /// </summary>
        MEGACAD = 25,
        DRAW_2D = 26
    }
}
