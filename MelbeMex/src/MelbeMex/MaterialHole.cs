namespace MelbeMex
{
    /// <summary>
    /// Kinds of MATHOLES rows (MH_HOLE_TYPE) of a material: its holes (1), its settings row (2)
    /// and its variables, user parameters with values (3).
    /// </summary>
    public static class MaterialHole
    {
        public enum HoleTypeEnum
        {
            InteriorHoleStandard = 1,
            Settings = 2,
            SlidingDoorVar = 3
        }
    }

    /// <summary>
    /// MATHOLES rows that hold user parameters with their values.
    /// </summary>
    public enum MaterialHoleTypes
    {
        UserParameter = (int)MaterialHole.HoleTypeEnum.SlidingDoorVar
    }
}
