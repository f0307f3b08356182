namespace ElvoRix.MTpro
{
    /// <summary>
    /// Indices of node pictures in the image lists of the macro tree, for the nodes that do not
    /// give a number of their own.
    /// </summary>
    public static class GUIManager
    {
        public enum IMAGES_MAIN
        {
            BOOL_OP = 13,
            UNION = 15,
            INTERSECTION = 17,
            SUBTRACT = 19,
            ROUND3D = 28
        }
    }
}
