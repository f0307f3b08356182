namespace ElvoRix
{
    /// <summary>
    /// The kind flag of a 3D body, as CApplicationData.GetFlag reads it and SetEid writes it.
    /// Element bodies carry none (MTproMacro writes their eid alone into L1) and are cut; the bodies
    /// of placed macros carry 2 (Macro's callbackEid) and are neither cut nor cutters. A body that
    /// spans two elements (dowel, lamello)
    /// is used up after two cuts, hence pconeflag = pnholeflag + 2.
    /// </summary>
    public static class EntityFlags
    {
        public const uint holeflag = 2;
        public const uint pnholeflag = 1;
        public const uint pconeflag = 3;
        public const uint pblindflag = 4;
        public const uint pholeflag = 5;
    }
}
