namespace ElvoRix.Locator
{
    /// <summary>Vrste spojev
    /// </summary>
    public enum JointTypes
    {
        /// <summary>Regular
        /// </summary>
        Regular = 0,

        /// <summary>Miter
        /// </summary>
        Miter = 1,
        
        /// <summary>Slant
        /// </summary>
        Slant = 2,

        /// <summary>Full face 
        /// </summary>
        FullFace = 3
    }
}
