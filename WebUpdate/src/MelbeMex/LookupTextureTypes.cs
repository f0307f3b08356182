namespace MelbeMex
{
    /// <summary>
    /// definira moznosti teksturiranja overlaya
    /// </summary>
    public enum LookupTextureTypes
    {
        /// <summary>
        /// tekstura dobljena iz mtcad barvne definicije
        /// </summary>
        MegaCAD,
        /// <summary>
        /// tekstura dobljena v mtphoto
        /// </summary>
        TalroNo,
        /// <summary>
        /// tekstura dobljena v mtray
        /// </summary>
        MegaRAY
    }
}
